using System.Globalization;

public static class IntExtension
{
    /// <summary>
    /// The number with thousands separators (100000 -> "100,000"); decimals is the number of
    /// decimal places, -1 for none.
    /// </summary>
    public static string ObtainStringWithComma(this int target, int decimals)
    {
        return target.ToString("N" + (decimals < 0 ? 0 : decimals), CultureInfo.InvariantCulture);
    }
}
