public partial struct MegaNumber
{
    MegaNumber(ulong value, ushort step) {
        this.value = value;
        this.step = step;
        trim();
    }

    /// <summary>
    /// Keeps the mantissa (value / 1000) within one group: at 1000 or more it moves up a step, under
    /// 1 it moves down a step, never below step 1. Above step 18 only 2 decimal places are kept.
    /// </summary>
    void trim() {
        while (value >= pow1000[2]) {
            value /= pow1000[1];
            step++;
        }
        while (step > 1 && value < pow1000[1]) {
            value *= pow1000[1];
            step--;
        }
        if (step > 18) {
            value -= value % 10;
        }
    }
}
