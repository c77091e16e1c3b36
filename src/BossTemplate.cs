/*
 * Loads boss definitions from CSV text into a static dictionary and serves them to callers.
 * Besides its own columns, each row holds a BossAttributeTemplate reference and list, which ties
 * this table to the attack table. A reload runs through SetSerializeCsv, then Serialize, then the
 * sInitialized flag. Lis and Tem query through TableManager, and Dic returns the shared
 * dictionary.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000029")]
public class BossTemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A50")]
	protected static Dictionary<string, BossTemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A51")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A52")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A53")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A54")]
	public BossType type;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A55")]
	public string prefabPath;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A56")]
	public float driveHeight;

	[FieldOffset(Offset = "0x2C")]
	[Token(Token = "0x4000A57")]
	public float halfRoadWidth;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000A58")]
	public int maxHP;

	/// <summary>
	/// 0..3: the higher, the smaller the boss's random offset from the player (Boss.OnRandomFollow).
	/// </summary>
	public int mobility;

	/// <summary>
	/// Which version of its kind the boss is: BossCopter.Play flies a Boss1Template in from above.
	/// </summary>
	public IndexTemplateType indexType;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000A59")]
	public BossAttributeTemplate attribute;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x4000A5A")]
	public List<BossAttributeTemplate> attributeList;

	[Token(Token = "0x6000B97")]
	[Address(RVA = "0x9A0314", Offset = "0x9A0314", VA = "0x9A0314")]
	public static void SetSerializeCsv(string csv)
	{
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
				// Reached when the same text arrives again but the earlier parse never completed,
				// which retries parsing without changing the source text.
				Serialize();
			}
		}
	}

	[Token(Token = "0x6000B98")]
	[Address(RVA = "0x9A038C", Offset = "0x9A038C", VA = "0x9A038C")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				// The dictionary is built only here, on the first parse of non-null text; every
				// later reload clears and reuses this same instance.
				msData = new Dictionary<string, BossTemplate>(105);
			}
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000B99")]
	[Address(RVA = "0x9A0B50", Offset = "0x9A0B50", VA = "0x9A0B50")]
	public static List<BossTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<BossTemplate>(keys);
	}

	[Token(Token = "0x6000B9A")]
	[Address(RVA = "0x9A0E5C", Offset = "0x9A0E5C", VA = "0x9A0E5C")]
	public static Dictionary<string, BossTemplate> Dic()
	{
		// Callers holding this reference see its rows replaced in place when a new CSV is loaded,
		// because the same object is refilled.
		return msData;
	}

	[Token(Token = "0x6000B9B")]
	[Address(RVA = "0x9A0EC8", Offset = "0x9A0EC8", VA = "0x9A0EC8")]
	public static BossTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<BossTemplate>(keys);
	}

	[Token(Token = "0x6000B9C")]
	[Address(RVA = "0x9A10B0", Offset = "0x9A10B0", VA = "0x9A10B0")]
	static BossTemplate()
	{
	}
}
