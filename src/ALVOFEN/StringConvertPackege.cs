using UnityEngine;

namespace ALVOFEN
{
    /// <summary>
    /// The protected converters turn text response values into typed fields, and only derived
    /// packages can call them.
    /// </summary>
    public class StringConvertPackege : INetPackage
    {
        public StringConvertPackege()
        {
        }

        protected string To_string(string value)
        {
            return null;
        }

        protected double To_double(string value)
        {
            return default(double);
        }

        protected float To_float(string value)
        {
            return default(float);
        }

        protected bool To_bool(string value)
        {
            return default(bool);
        }

        protected byte To_byte(string value)
        {
            return default(byte);
        }

        protected long To_long(string value)
        {
            return default(long);
        }

        protected int To_int(string value)
        {
            return default(int);
        }
    }
}
