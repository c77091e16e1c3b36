/*
 * Keeps ThemeListTemplate rows, each a key with a ThemeTemplate and a list of them, in one static
 * dictionary that SetSerializeCsv and Serialize rebuild from CSV text. Dic returns that
 * dictionary. Lis and Tem pass keys to TableManager and return its answer unchanged.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x2000040")]
public class ThemeListTemplate
{
	[Token(Token = "0x4000B35")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, ThemeListTemplate> msData;

	[Token(Token = "0x4000B36")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B37")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B38")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B39")]
	[FieldOffset(Offset = "0x18")]
	public ThemeTemplate theme;

	[Token(Token = "0x4000B3A")]
	[FieldOffset(Offset = "0x20")]
	public List<ThemeTemplate> themeList;

	[Token(Token = "0x6000C05")]
	[Address(RVA = "0x2D9CD0", Offset = "0x2D9CD0", VA = "0x2D9CD0")]
	public static void SetSerializeCsv(string csv)
	{
		// Example: setting text A parses it, setting A again after success is skipped, and setting
		// B clears the rows and parses B.
		if(sCSV != csv)
		{
			sCSV = csv;

			if(msData != null) msData.Clear();
			sInitialized = false;

			Serialize();
		}
		else if( sCSV != null )
		{
			if(!sInitialized)
			{
				Serialize();
			}
		}
	}

	[Token(Token = "0x6000C06")]
	[Address(RVA = "0x2D9D48", Offset = "0x2D9D48", VA = "0x2D9D48")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, ThemeListTemplate>(105);
			}
			msData.Clear();

			// Receives the emptied dictionary, the stored text and null as its third argument.
			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000C07")]
	[Address(RVA = "0x2DA4AC", Offset = "0x2DA4AC", VA = "0x2DA4AC")]
	public static List<ThemeListTemplate> Lis(params object[] keys)
	{
		// Returns whatever SelectList produces for these keys; msData is not consulted here.
		return TableManager.GetInstance().SelectList<ThemeListTemplate>(keys);
	}

	[Token(Token = "0x6000C08")]
	[Address(RVA = "0x2DA7B8", Offset = "0x2DA7B8", VA = "0x2DA7B8")]
	public static Dictionary<string, ThemeListTemplate> Dic()
	{
		// Null until Serialize has first run on non-null text.
		return msData;
	}

	[Token(Token = "0x6000C09")]
	[Address(RVA = "0x2DA824", Offset = "0x2DA824", VA = "0x2DA824")]
	public static ThemeListTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<ThemeListTemplate>(keys);
	}
}
