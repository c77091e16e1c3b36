using System;
using UnityEngine;

public class ConfigManager
{
    private static bool sInitialized;

    /// <summary>
    /// Public and static, so any caller can replace it; null until assigned.
    /// </summary>
    public static Func<string, string> onLanguageConvert;

    private static string GetConfigText(string name)
    {
        return null;
    }

    public static void Reset()
    {
    }

    public static void Initialize()
    {
    }
}
