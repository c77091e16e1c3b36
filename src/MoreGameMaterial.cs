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

    /// <summary>
    /// Takes parsed LitJson data and returns a record, despite the name.
    /// </summary>
    public static MoreGameMaterial Serialize(JsonData jd)
    {
        return null;
    }
}
