/*
 * Gives packages protected helpers that turn text fields into typed values. Each one returns the
 * type's default instead of throwing when the text does not parse, and To_bool builds on To_long.
 */
using System.Globalization;
using UnityEngine;

namespace ALVOFEN
{
    public class StringConvertPackege : INetPackage
    {
        public StringConvertPackege()
        {
        }

        /// <summary>
        /// Every converter parses with the invariant culture; empty or bad text gives the type's
        /// default (0, false).
        /// </summary>
        protected string To_string(string value)
        {
            return value;
        }

        protected double To_double(string value)
        {
            double result;
            // Float style allows a sign, a '.' decimal point and an exponent whatever the device
            // culture, so "1.5e2" gives 150 and "1,5" gives 0.
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }

        protected float To_float(string value)
        {
            float result;
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }

        /// <summary>
        /// "true"/"false" in any case, or a number: not 0 is true.
        /// </summary>
        protected bool To_bool(string value)
        {
            bool result;
            if (bool.TryParse(value, out result))
                return result;
            // Text that is not a bool goes through To_long, so "2" is true, while "1.0" and "yes"
            // give 0 and so false.
            return To_long(value) != 0;
        }

        protected byte To_byte(string value)
        {
            byte result;
            // Text outside the byte range also fails the parse, so "300" or "-1" gives 0.
            byte.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        protected long To_long(string value)
        {
            long result;
            long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }

        protected int To_int(string value)
        {
            int result;
            int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}
