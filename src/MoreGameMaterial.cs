/*
 * Builds a MoreGameMaterial from a LitJson object, copying each field as text, or null when the
 * key is absent or null.
 */
using LitJson;

public class MoreGameMaterial
{
    public long adId;

    public string videoUrl;

    public string videoHash;

    public string videoFilePath;

    public string url;

    public string title;

    public string description;

    public static MoreGameMaterial Serialize(JsonData jd)
    {
        var material = new MoreGameMaterial();
        // A missing or null adId becomes 0. Non-numeric text makes long.Parse throw
        // FormatException.
        material.adId = long.Parse(GetText(jd, "adId") ?? "0");
        material.videoUrl = GetText(jd, "videoUrl");
        material.videoHash = GetText(jd, "videoHash");
        material.videoFilePath = GetText(jd, "videoFilePath");
        material.url = GetText(jd, "url");
        material.title = GetText(jd, "title");
        material.description = GetText(jd, "description");
        return material;
    }

    /// <summary>
    /// Null when the record lacks the field.
    /// </summary>
    static string GetText(JsonData jd, string key)
    {
        if (!jd.ContainsKey(key) || jd[key] == null)
            return null;
        // ToString also renders numeric JSON values as their digits, so 42 becomes "42" and still
        // parses as adId.
        return jd[key].ToString();
    }
}
