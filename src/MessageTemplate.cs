using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One localized message row, found through its string key.
/// </summary>
public class MessageTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, MessageTemplate> msData;

	protected static bool sInitialized;

	public string key;

	/// <summary>
	/// The text is a StringTemplate row, not a literal; textList holds the list form.
	/// </summary>
	public StringTemplate text;

	public List<StringTemplate> textList;

	public static void SetSerializeCsv(string csv)
	{
	}

	protected static void Serialize()
	{
	}

	public static List<MessageTemplate> Lis(params object[] keys)
	{
		return null;
	}

	public static Dictionary<string, MessageTemplate> Dic()
	{
		return null;
	}

	public static MessageTemplate Tem(params object[] keys)
	{
		return null;
	}
}
