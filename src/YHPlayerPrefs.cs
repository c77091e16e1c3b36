/*
 * Keeps every saved value as a string inside one JSON object, cached in sJsonRoot and stored in
 * Unity PlayerPrefs under the single key kSaveKey. GetString parses that key on first use and
 * later reads go to the cached object. The typed getters parse the string and fall back to the
 * default when the key is missing or the text won't parse. Setters and DeleteKey change the cached
 * object and call Save on each call. The Serialize overloads install the root object.
 */
using System;
using System.Text;
using LitJson;
using UnityEngine;

/// <summary>
/// 将本地资源缓存到PlayerPrefs中，方式是建立一个全局的列表，在游戏运行期间，或调用GetString等接口时，
/// 先将本地数据反序列化为字典，然后在字典中读取或存储想要的数据。
/// </summary>
public partial class YHPlayerPrefs {

    //key:str value:str
    //被读取的时候，调用Serialize进行序列化
    private static JsonData sJsonRoot = null;

    /// <summary>
    /// 取得Key对应的值
    /// </summary>
    /// <param name="key">Key.</param>
    public static float GetFloat(string key) {
        return GetFloat(key, 0f);
    }

    public static float GetFloat(string key, float defaultValue) {
        string v = GetString(key);
        if (v != null) {
            float ret = defaultValue;
            // TryParse sets ret to zero when it fails, so the default is put back after logging.
            if (!float.TryParse(v, out ret)) {
                UnityEngine.Debug.LogError("YHPlayerPrefs.GetFloat Failed. Key = " + key);
                ret = defaultValue;
            }
            return ret;
        } else {
            return defaultValue;
        }
    }

    /// <summary>
    /// 取得Key对应的值
    /// </summary>
    /// <param name="key">Key.</param>
    public static int GetInt(string key) {
        return GetInt(key, 0);
    }
    public static int GetInt(string key, int defaultValue) {
        string v = GetString(key);
        int ret = defaultValue;
        if (v != null) {
            // As in GetFloat, a failed TryParse leaves ret at zero, so defaultValue is restored
            // here.
            if (!int.TryParse(v, out ret)) {
                UnityEngine.Debug.LogError("YHPlayerPrefs.GetInt Failed. Key = " + key);
                ret = defaultValue;
            }
            return ret;
        } else {
            return ret;
        }
    }

    public static string GetString(string key) {
        return GetString(key, null);
    }
    /// <summary>
    /// 取得Key对应的值
    /// </summary>
    /// <param name="key">Key.</param>
    public static string GetString(string key, string defaultValue) {
        //Json数据还没有被读取到内存中， 需要对字符串进行反序列化
        if (sJsonRoot == null) {
            Log("GetString() sjsonRoot == null");
            // The first read parses the whole saved JSON text stored under kSaveKey; later calls
            // reuse sJsonRoot.
            Serialize(PlayerPrefs.GetString(kSaveKey));
        } else {
            Log("GetString() found n sjsonRoot");
        }
        string value = defaultValue;
        if (sJsonRoot != null) {
            if (sJsonRoot.Keys.Contains(key)) {
                //检测读取到的Json的值是为空
                JsonData jsonData = sJsonRoot[key];
                if (jsonData == null) {
                    return defaultValue;
                }
                //反序列化里面 “”代表 null
                if (jsonData.ToString() == "") {
                    return defaultValue;
                }
                value = jsonData.ToString();
                Log("GetString() found key " + key + " value = " + value);
            } else {
                Log("GetString() sJsonRoot does not Contains " + key);
            }
        } else {
            Log("GetString() sJsonRoot == null");
        }
        return value;
    }

    /// <summary>
    /// 存储字符串浮点型的Key-Value对
    /// </summary>
    public static void SetFloat(string key, float value) {
        SetString(key, value.ToString());
    }

    /// <summary>
    /// 存储字符串为整数型的Key-Value对
    /// </summary>
    public static void SetInt(string key, int value) {
        // Ints and floats are stored as their ToString text and parsed back by GetInt and
        // GetFloat.
        SetString(key, value.ToString());
    }

    /// <summary>
    /// 存储字符串为字符串型得Key-Value对
    /// </summary>
    public static void SetString(string key, string value) {
        if (sJsonRoot == null) {
            // Serialize(null) installs an empty JSON object when no root is cached yet.
            Serialize(null);
        }
        if (sJsonRoot != null) {
            if (sJsonRoot.Keys.Contains(key)) {
                sJsonRoot[key] = value;
            } else {
                UnityEngine.Debug.LogWarning("[YHPlayerPrefs] SetString > new key!" + key + " = " + value);
                sJsonRoot[key] = value;
            }
            // Each set writes through via Save, so several sets in a row save once per call.
            Save();
        }
    }

    //Clear all data
    public static void Clear() {
        // Dropping sJsonRoot makes the next GetString reload from the now emptied PlayerPrefs.
        PlayerPrefs.DeleteAll();
        sJsonRoot = null;
    }

    //用户的数据， 保存在一个全局的字典中， 读取
    public static string ToJson() {
        if (sJsonRoot != null) {
            return JsonMapper.ToJson(sJsonRoot);
        }
        // Returns null until a root has been loaded or set.
        return null;
    }

    public static void Serialize(string json) {

        Log($"## Serialize called. json = {json}");

        // Parsing happens only while no root exists, so once a root is set any later json argument
        // is ignored; null or empty text becomes the empty object {}.
        if (sJsonRoot == null) {
            if (string.IsNullOrEmpty(json)) {
                json = "{}";
            }
            //反序列化
            sJsonRoot = JsonMapper.ToObject(json);
        }

        if (sJsonRoot == null) {
            throw new Exception("Fail to serialize player data!");
        }
    }

    /// <summary>
    /// Serialize the specified jsonData.
    /// </summary>
    /// <param name="jsonData">Json data.</param>
    public static void Serialize(JsonData jsonData) {
        // Unlike the string overload this replaces the cached root outright, and a null argument
        // leaves the current root in place.
        if (jsonData == null) {
            return;
        }
        sJsonRoot = jsonData;
    }

    public static void DeleteKey(string key) {
        if (sJsonRoot == null) {
            UnityEngine.Debug.LogWarning("[SaveKey] : root is empty!, Some Thing Wrong. Check The Data Files!");
            Serialize(null);
        }

        if (sJsonRoot != null) {
            if (sJsonRoot.Keys.Contains(key)) {
                // Only an existing key is removed and saved; a missing key is just logged.
                sJsonRoot.Remove(key);
                Save();
            } else {
                UnityEngine.Debug.Log("[SaveKey] : do not contains the key " + key);
            }
        }
    }
}
