using UnityEngine;

/// <summary>
/// Loads the game's resources by path (through Resources) and builds views from them.
/// </summary>
public class ResourceMgr
{
    static ResourceMgr sInstance;

    public static ResourceMgr Instance
    {
        get
        {
            if (sInstance == null)
                sInstance = new ResourceMgr();
            return sInstance;
        }
    }

    /// <summary>
    /// Null when nothing is at the path.
    /// </summary>
    public Object Load(string path)
    {
        return Resources.Load(path);
    }

    /// <summary>
    /// Loads the asset assetName of the bundle at bundlePath (here: the resource at bundlePath) and
    /// hands it to callback at once; null when nothing is there.
    /// </summary>
    public void LoadSync<T>(string bundlePath, string assetName, System.Action<T> callback) where T : Object
    {
        callback(Load(bundlePath) as T);
    }

    /// <summary>
    /// Builds a copy of the view at path under parent (none: a root object) and returns its root's
    /// T; null when the view can't be loaded.
    /// </summary>
    public T InstantiatePrefab<T>(string path, Transform parent) where T : Component
    {
        var prefab = Load(path) as GameObject;
        if (prefab == null)
            return null;
        GameObject go = Object.Instantiate(prefab, parent);
        return go.GetComponent<T>();
    }
}
