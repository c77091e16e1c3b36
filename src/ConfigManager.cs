using System;
using Common;
using UnityEngine;

public class ConfigManager
{
    private static bool sInitialized;

    /// <summary>
    /// Public and static, so any caller can replace it; null until assigned.
    /// When set, the text table's CSV text goes through it before it is parsed.
    /// </summary>
    public static Func<string, string> onLanguageConvert;

    /// <summary>
    /// The text of Resources/Config/&lt;name&gt;.csv, or null when there is none.
    /// </summary>
    private static string GetConfigText(string name)
    {
        TextAsset textAsset = Resources.Load<TextAsset>("Config/" + name);
        return textAsset != null ? textAsset.text : null;
    }

    /// <summary>
    /// Every table: its file under Resources/Config/ and what takes its CSV text. In load order: a
    /// table that links to another comes after it, because a link is looked up while its row is read.
    /// </summary>
    private static readonly (string name, Action<string> setCsv)[] sTables =
    {
        // The text table's CSV goes through onLanguageConvert first, when one is set.
        ("StringTemplate", csv => StringTemplate.SetSerializeCsv(csv != null && onLanguageConvert != null ? onLanguageConvert(csv) : csv)),
        ("SoundTemplate", SoundTemplate.SetSerializeCsv),
        ("HatTemplate", HatTemplate.SetSerializeCsv),
        ("SuitTemplate", SuitTemplate.SetSerializeCsv),
        ("QualityTemplate", QualityTemplate.SetSerializeCsv),
        ("WeaponAttributeTemplate", WeaponAttributeTemplate.SetSerializeCsv),
        ("WeaponMotionTemplate", WeaponMotionTemplate.SetSerializeCsv),
        ("WeaponTemplate", WeaponTemplate.SetSerializeCsv),
        ("MotorcycleAttributeTemplate", MotorcycleAttributeTemplate.SetSerializeCsv),
        ("MotorcycleTemplate", MotorcycleTemplate.SetSerializeCsv),
        ("AITemplate", AITemplate.SetSerializeCsv),
        ("BossAttributeTemplate", BossAttributeTemplate.SetSerializeCsv),
        ("BossTemplate", BossTemplate.SetSerializeCsv),
        ("TaskTemplate", TaskTemplate.SetSerializeCsv),
        ("UrgentTaskTemplate", UrgentTaskTemplate.SetSerializeCsv),
        ("LevelTemplate", LevelTemplate.SetSerializeCsv),
        ("ThemeTemplate", ThemeTemplate.SetSerializeCsv),
        ("ThemeListTemplate", ThemeListTemplate.SetSerializeCsv),
        ("CombKillTemplate", CombKillTemplate.SetSerializeCsv),
        ("CommonConfigActivityExchangeTemplate", CommonConfigActivityExchangeTemplate.SetSerializeCsv),
        ("CommonConfigTemplate", CommonConfigTemplate.SetSerializeCsv),
        ("SigninTemplate", SigninTemplate.SetSerializeCsv),
        ("MessageTemplate", MessageTemplate.SetSerializeCsv),
        ("NationalDayEvent", csv => TableManager.GetInstance().SetNationalDayEventsCsv(csv)),
    };

    /// <summary>
    /// Empties every table, so the next Initialize reads them again.
    /// </summary>
    public static void Reset()
    {
        sInitialized = false;
        foreach (var table in sTables)
        {
            table.setCsv(null);
        }
    }

    /// <summary>
    /// Loads every table once.
    /// </summary>
    public static void Initialize()
    {
        if (sInitialized)
        {
            return;
        }
        foreach (var table in sTables)
        {
            table.setCsv(GetConfigText(table.name));
        }
        sInitialized = true;
    }
}
