using UnityEngine;

public static class FindComponentExtension
{
    /// <summary>
    /// The T on the child at path (e.g. "Mask/IconImage"); null when there is no such child or it
    /// has no T.
    /// </summary>
    public static T FindComponent<T>(this Component component, string path) where T : Component
    {
        Transform child = component.transform.Find(path);
        if (child == null)
            return null;
        return child.GetComponent<T>();
    }
}
