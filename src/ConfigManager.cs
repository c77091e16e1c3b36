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
    /// Empties every table, so the next Initialize reads them again.
    /// </summary>
    public static void Reset()
    {
        sInitialized = false;
        StringTemplate.SetSerializeCsv(null);
        SoundTemplate.SetSerializeCsv(null);
        HatTemplate.SetSerializeCsv(null);
        SuitTemplate.SetSerializeCsv(null);
        QualityTemplate.SetSerializeCsv(null);
        WeaponAttributeTemplate.SetSerializeCsv(null);
        WeaponMotionTemplate.SetSerializeCsv(null);
        WeaponTemplate.SetSerializeCsv(null);
        MotorcycleAttributeTemplate.SetSerializeCsv(null);
        MotorcycleTemplate.SetSerializeCsv(null);
        AITemplate.SetSerializeCsv(null);
        BossAttributeTemplate.SetSerializeCsv(null);
        BossTemplate.SetSerializeCsv(null);
        TaskTemplate.SetSerializeCsv(null);
        UrgentTaskTemplate.SetSerializeCsv(null);
        LevelTemplate.SetSerializeCsv(null);
        ThemeTemplate.SetSerializeCsv(null);
        ThemeListTemplate.SetSerializeCsv(null);
        CombKillTemplate.SetSerializeCsv(null);
        CommonConfigActivityExchangeTemplate.SetSerializeCsv(null);
        CommonConfigTemplate.SetSerializeCsv(null);
        SigninTemplate.SetSerializeCsv(null);
        MessageTemplate.SetSerializeCsv(null);
        TableManager.GetInstance().SetNationalDayEventsCsv(null);
    }

    /// <summary>
    /// Loads every table once. A table that links to another is loaded after it, because a link
    /// is looked up while its row is read.
    /// </summary>
    public static void Initialize()
    {
        if (sInitialized)
        {
            return;
        }
        string strings = GetConfigText("StringTemplate");
        if (strings != null && onLanguageConvert != null)
        {
            strings = onLanguageConvert(strings);
        }
        StringTemplate.SetSerializeCsv(strings);
        SoundTemplate.SetSerializeCsv(GetConfigText("SoundTemplate"));
        HatTemplate.SetSerializeCsv(GetConfigText("HatTemplate"));
        SuitTemplate.SetSerializeCsv(GetConfigText("SuitTemplate"));
        QualityTemplate.SetSerializeCsv(GetConfigText("QualityTemplate"));
        WeaponAttributeTemplate.SetSerializeCsv(GetConfigText("WeaponAttributeTemplate"));
        WeaponMotionTemplate.SetSerializeCsv(GetConfigText("WeaponMotionTemplate"));
        WeaponTemplate.SetSerializeCsv(GetConfigText("WeaponTemplate"));
        MotorcycleAttributeTemplate.SetSerializeCsv(GetConfigText("MotorcycleAttributeTemplate"));
        MotorcycleTemplate.SetSerializeCsv(GetConfigText("MotorcycleTemplate"));
        AITemplate.SetSerializeCsv(GetConfigText("AITemplate"));
        BossAttributeTemplate.SetSerializeCsv(GetConfigText("BossAttributeTemplate"));
        BossTemplate.SetSerializeCsv(GetConfigText("BossTemplate"));
        TaskTemplate.SetSerializeCsv(GetConfigText("TaskTemplate"));
        UrgentTaskTemplate.SetSerializeCsv(GetConfigText("UrgentTaskTemplate"));
        LevelTemplate.SetSerializeCsv(GetConfigText("LevelTemplate"));
        ThemeTemplate.SetSerializeCsv(GetConfigText("ThemeTemplate"));
        ThemeListTemplate.SetSerializeCsv(GetConfigText("ThemeListTemplate"));
        CombKillTemplate.SetSerializeCsv(GetConfigText("CombKillTemplate"));
        CommonConfigActivityExchangeTemplate.SetSerializeCsv(GetConfigText("CommonConfigActivityExchangeTemplate"));
        CommonConfigTemplate.SetSerializeCsv(GetConfigText("CommonConfigTemplate"));
        SigninTemplate.SetSerializeCsv(GetConfigText("SigninTemplate"));
        MessageTemplate.SetSerializeCsv(GetConfigText("MessageTemplate"));
        TableManager.GetInstance().SetNationalDayEventsCsv(GetConfigText("NationalDayEvent"));
        sInitialized = true;
    }
}
