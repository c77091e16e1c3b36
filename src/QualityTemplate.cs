using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One quality tier row, with an int level.
/// </summary>
public class QualityTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, QualityTemplate> msData;

	protected static bool sInitialized;

	public string key;

	/// <summary>
	/// Colour is kept as three int channels, not as a Unity Color.
	/// </summary>
	public int R;

	public int G;

	public int B;

	public StringTemplate description;

	public List<StringTemplate> descriptionList;

	public int level;

	public static void SetSerializeCsv(string csv)
	{
	}

	protected static void Serialize()
	{
	}

	public static List<QualityTemplate> Lis(params object[] keys)
	{
		return null;
	}

	public static Dictionary<string, QualityTemplate> Dic()
	{
		return null;
	}

	public static QualityTemplate Tem(params object[] keys)
	{
		return null;
	}
}
