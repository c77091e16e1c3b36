using LitJson;
using UnityEngine;

public partial class YHPlayerPrefs {

    private const string kSaveKey = "player_save_data";

    /// <summary>
    /// 将内存中的Json数据写回PlayerPrefs并保存到磁盘
    /// </summary>
    public static void Save() {
        PlayerPrefs.SetString(kSaveKey, JsonMapper.ToJson(sJsonRoot));
        PlayerPrefs.Save();
    }

    // Only in builds that define YHPLAYERPREFS_LOG: every Get would otherwise write a line.
    [System.Diagnostics.Conditional("YHPLAYERPREFS_LOG")]
    static void Log(string log) {
        Debug.Log("[YHPlayerPrefs] " + log);
    }
}
