/*
 * Holds ThemeTemplate rows in a static string-keyed dictionary rebuilt from CSV text. Each row
 * gathers a name given as StringTemplate references, skybox and defaultTireEffect strings, fogR,
 * fogG and fogB, an icon and LevelTemplate references. SetSerializeCsv guards the rebuild and
 * Serialize performs it through CSVManager.DeserializeList. Dic exposes the result, and Lis and
 * Tem defer to TableManager.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x2000041")]
public class ThemeTemplate
{
	[Token(Token = "0x4000B3B")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, ThemeTemplate> msData;

	[Token(Token = "0x4000B3C")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B3D")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B3E")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B3F")]
	[FieldOffset(Offset = "0x18")]
	public StringTemplate name;

	[Token(Token = "0x4000B40")]
	[FieldOffset(Offset = "0x20")]
	public List<StringTemplate> nameList;

	[Token(Token = "0x4000B41")]
	[FieldOffset(Offset = "0x28")]
	public string skybox;

	[Token(Token = "0x4000B42")]
	[FieldOffset(Offset = "0x30")]
	public string defaultTireEffect;

	/// <summary>
	/// The fog values are plain ints, so no range is checked here.
	/// </summary>
	[Token(Token = "0x4000B43")]
	[FieldOffset(Offset = "0x38")]
	public int fogR;

	[Token(Token = "0x4000B44")]
	[FieldOffset(Offset = "0x3C")]
	public int fogG;

	[Token(Token = "0x4000B45")]
	[FieldOffset(Offset = "0x40")]
	public int fogB;

	[Token(Token = "0x4000B46")]
	[FieldOffset(Offset = "0x48")]
	public string icon;

	[Token(Token = "0x4000B47")]
	[FieldOffset(Offset = "0x50")]
	public LevelTemplate level;

	[Token(Token = "0x4000B48")]
	[FieldOffset(Offset = "0x58")]
	public List<LevelTemplate> levelList;

	[Token(Token = "0x6000C0C")]
	[Address(RVA = "0x2DB834", Offset = "0x2DB834", VA = "0x2DB834")]
	public static void SetSerializeCsv(string csv)
	{
		// Order matters here: sCSV is updated before Serialize runs, because Serialize reads the
		// field rather than the argument.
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

	[Token(Token = "0x6000C0D")]
	[Address(RVA = "0x2DB8AC", Offset = "0x2DB8AC", VA = "0x2DB8AC")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				// Created only when absent, then reused by every later rebuild.
				msData = new Dictionary<string, ThemeTemplate>(105);
			}
			msData.Clear();

			// Runs after the clear above, so it starts from an empty dictionary.
			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000C0E")]
	[Address(RVA = "0x2DC178", Offset = "0x2DC178", VA = "0x2DC178")]
	public static List<ThemeTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<ThemeTemplate>(keys);
	}

	[Token(Token = "0x6000C0F")]
	[Address(RVA = "0x2DC484", Offset = "0x2DC484", VA = "0x2DC484")]
	public static Dictionary<string, ThemeTemplate> Dic()
	{
		return msData;
	}

	/// <summary>
	/// Forwards the keys to TableManager.SelectTemplate; the result when nothing matches is
	/// whatever that method returns.
	/// </summary>
	[Token(Token = "0x6000C10")]
	[Address(RVA = "0x2DA2C4", Offset = "0x2DA2C4", VA = "0x2DA2C4")]
	public static ThemeTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<ThemeTemplate>(keys);
	}
}
