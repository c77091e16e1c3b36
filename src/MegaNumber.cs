/*
 * Holds very large non-negative numbers as a scaled ulong value plus a step, where the number is
 * value / 1000 × 1000^(step − 1): step 1 holds plain units and each further step multiplies by a
 * thousand. Parse reads plain or "mantissa e exponent" text into that form. The operators line two
 * numbers up by step before combining them. Constructors and the in-place multiply and divide end
 * by calling trim(). ToString prints numbers of 1000 and above as a mantissa with a letter suffix
 * chosen by step.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public partial struct MegaNumber
{
    /// <summary>
    /// pow1000[i] is 1000 to the power i, and index 6 is the largest that fits in a ulong. Past a step
    /// gap of 6, + and - drop the smaller operand.
    /// </summary>
    static readonly ulong[] pow1000 = new ulong[7] { 1UL, 1000UL, 1000000UL, 1000000000UL, 1000000000000UL, 1000000000000000UL, 1000000000000000000UL };

    /// <summary>
    /// Count of decimal digits kept below the unit inside value, so 1.5 is held as 1500.
    /// </summary>
    static readonly ushort precision = 3;

    ulong value; // 3位精度
    ushort step; // 阶段，超过18自动截取2位

    MegaNumber(string s) : this() {
        ulong preResult = 0;
        string[] strs = s.Split('e');
        if (strs[0].Contains(".")) {
            string[] strs1 = strs[0].Split('.');
            // For "1.5" the digits "15" are scaled by 10^(3 − 1), giving 1500; with more than
            // three decimals the power is negative and the cast drops the extra digits, so
            // "1.2345" gives 1234.
            preResult = (ulong)(System.Convert.ToInt64(strs1[0] + strs1[1]) * System.Math.Pow(10, precision - strs1[1].Length));
        } else {
            preResult = (ulong)(System.Convert.ToInt64(strs[0]) * System.Math.Pow(10, precision));
        }
        if (strs.Length == 1) {
            this.value = preResult;
            this.step = 1;
        } else {
            int expo = System.Convert.ToInt32(strs[1]);
            // Each step covers three powers of ten, and the remainder expo % 3 is folded into
            // value: "1.5e4" gives step 4 / 3 + 1 = 2 and value 1500 × 10 = 15000, which reads
            // back as 15 × 1000.
            this.step = (ushort)(expo / 3 + 1);
            this.value = (ulong)(preResult * System.Math.Pow(10, (float)expo % 3.0f));
        }
        trim();
    }

    public MegaNumber(float value, ushort step) {
        this.value = (ulong)(value * System.Math.Pow(10, precision));
        this.step = step;
        trim();
    }

    /// <summary>
    /// Step is compared first, so a number at a higher step ranks above any number at a lower step
    /// whatever its value; value only breaks ties.
    /// </summary>
    public static bool operator >(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step > rhs.step || (lhs.step == rhs.step && lhs.value > rhs.value);
    }

    public static bool operator <(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step < rhs.step || (lhs.step == rhs.step && lhs.value < rhs.value);
    }

    public static bool operator ==(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step == rhs.step && lhs.value == rhs.value;
    }

    public static bool operator !=(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step != rhs.step || lhs.value != rhs.value;
    }

    public static bool operator >=(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step > rhs.step || (lhs.step == rhs.step && lhs.value >= rhs.value);
    }

    public static bool operator <=(MegaNumber lhs, MegaNumber rhs) {
        return lhs.step < rhs.step || (lhs.step == rhs.step && lhs.value <= rhs.value);
    }

    public static MegaNumber operator +(MegaNumber a, MegaNumber b) {
        MegaNumber result;
        // With a gap of 7 or more steps pow1000 has no divisor for the smaller operand, so the
        // operand with the higher step is returned unchanged.
        if (System.Math.Abs(a.step - b.step) >= pow1000.Length) {
            return a.step > b.step ? a : b;
        }
        if (a.step > b.step) {
            // The lower-step operand is divided down to the higher step and rounded up on any
            // remainder: 2000 at step 2 plus 1500 at step 1 adds 1500 / 1000 = 1, plus 1 for the
            // remainder 500, giving 2002 at step 2.
            result = new MegaNumber(a.value + b.value / pow1000[a.step - b.step] + (b.value % pow1000[a.step - b.step] > 0 ? 1UL : 0UL), a.step);
        } else if (a.step < b.step) {
            result = new MegaNumber(a.value / pow1000[b.step - a.step] + (a.value % pow1000[b.step - a.step] > 0 ? 1UL : 0UL) + b.value, b.step);
        } else {
            result = new MegaNumber(a.value + b.value, a.step);
        }
        return result;
    }

    public static MegaNumber operator -(MegaNumber a, MegaNumber b) {
        MegaNumber result;
        // Only a gap where a has the higher step is cut short here, and a is returned as it is.
        if (a.step - b.step >= pow1000.Length) {
            return a;
        }
        if (a.step > b.step) {
            // Like +, the smaller operand is rounded up on any remainder before it is taken away.
            result = new MegaNumber(a.value - b.value / pow1000[a.step - b.step] - (b.value % pow1000[a.step - b.step] > 0 ? 1UL : 0UL), a.step);
        } else if (a.step < b.step) {
            result = new MegaNumber(a.value / pow1000[b.step - a.step] + (a.value % pow1000[b.step - a.step] > 0 ? 1UL : 0UL) - b.value, b.step);
        } else {
            result = new MegaNumber(a.value - b.value, a.step);
        }

        return result;
    }

    public static MegaNumber operator *(float d, MegaNumber a) {        
        // The float product is truncated to a whole ulong; a zero result is logged as an error but
        // still used.
        ulong result = (ulong)(d * a.value);
        if (result == 0) Debug.LogError("d:" + d + "|value:" + a.value);

        return new MegaNumber(result, a.step);
    }

    public static MegaNumber operator *(MegaNumber a, float d) {
        ulong result = (ulong)(d * a.value);
        if (result == 0) Debug.LogError("d:" + d + "|value:" + a.value);
        return new MegaNumber(result, a.step);
    }

    public static MegaNumber operator /(MegaNumber a, float d) {
        return new MegaNumber((ulong)(a.value / d), a.step);
    }

    public static MegaNumber zero { get { return new MegaNumber(0, 1); } }

    /// <summary>
    /// For value 1500 at step 2 this gives 1500 × 10^((2 − 1) × 3 − 3) = 1500.
    /// </summary>
    public float floatValue { get { return step <= 1 ? value / (float)System.Math.Pow(10, precision) : value * (float)System.Math.Pow(10, (step - 1) * 3 - precision); } }

    public int currentStep { get { return step; } }

    void Fixed() {
        trim();
    }

    public void Add(MegaNumber megaNumber) { this = this + megaNumber; }
    public void subtract(MegaNumber megaNumber) { this = this - megaNumber; }
    /// <summary>
    /// value is scaled in place and the step is kept, then Fixed runs trim.
    /// </summary>
    public void multiply(double v) { value = (ulong)(value * v); Fixed(); }
    public void divide(double v) { value = (ulong)(value / v); Fixed(); }

    public static MegaNumber Parse(string s) {
        return new MegaNumber(s);
    }

    public override string ToString() {
        // Below 1000 the plain float is printed with no suffix.
        if (floatValue < 1000) {
            return floatValue + "";
        } else if (step <= 18) {
            ulong v = value;
            // One decimal digit is kept and the step is named by one letter: value 2500 at step 2
            // prints "2.5B".
            return v / 1000 + "." + (v / 100 % 10) + ((char)('A' + step - 1)).ToString();
        } else {
            ulong v = value;
            // Above step 18 two decimal digits and two letters are used, the first from (step − 2)
            // % 26 and the second from (step − 2) / 26; step 19 gives the suffix "RA".
            return v / 1000 + "." + (v / 10 % 100) + ((char)('A' + (step - 2) % 26)).ToString() + ((char)('A' + (step - 2) / 26)).ToString();
        }
    }

    public override bool Equals(object obj) {
        return base.Equals(obj);
    }

    public override int GetHashCode() {
        return base.GetHashCode();
    }

}
