// Stand-in for NGUITools and Localization as the game calls them.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>An instance of the prefab under the parent, in the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab, parent != null ? parent.transform : null);
        go.name = prefab.name;
        go.layer = parent != null ? parent.layer : 0;
        return go;
    }
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }
}

public static class Localization
{
    public static string language = "English";
    /// <summary>Texts by language and key; with no table for a key, the key itself.</summary>
    public static Dictionary<string, Dictionary<string, string>> dictionary = new Dictionary<string, Dictionary<string, string>>();
    public static string Get(string key)
    {
        Dictionary<string, string> table;
        string text;
        if (dictionary.TryGetValue(language, out table) && table.TryGetValue(key, out text)) return text;
        return key;
    }
}
