using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the hat table, found through its string key.
/// </summary>
public class HatTemplate
{
	protected static string sCSV;

	/// <summary>
	/// Static, so all hats share one table; a Dictionary holds one row per key.
	/// </summary>
	protected static Dictionary<string, HatTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public string prefabPath;

	public static void SetSerializeCsv(string csv)
	{
	}

	protected static void Serialize()
	{
	}

	public static List<HatTemplate> Lis(params object[] keys)
	{
		return null;
	}

	public static Dictionary<string, HatTemplate> Dic()
	{
		return null;
	}

	public static HatTemplate Tem(params object[] keys)
	{
		return null;
	}
}
