/*
 * Holds a boss's attack tuning as rows parsed from CSV text into a static dictionary shared by the
 * class. SetSerializeCsv stores new text, empties the old rows and calls Serialize to refill them.
 * Lis and Tem ask the TableManager singleton, while Dic returns msData itself.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000028")]
public class BossAttributeTemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A44")]
	protected static Dictionary<string, BossAttributeTemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A45")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A46")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A47")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A48")]
	public string triggerEffect;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A49")]
	public int ATK;

	[FieldOffset(Offset = "0x24")]
	[Token(Token = "0x4000A4A")]
	public float attackCD;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A4B")]
	public int attackMinComb;

	[FieldOffset(Offset = "0x2C")]
	[Token(Token = "0x4000A4C")]
	public int attackMaxComb;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000A4D")]
	public float attackCombInterval;

	[FieldOffset(Offset = "0x34")]
	[Token(Token = "0x4000A4E")]
	public float generateRocketInterval;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000A4F")]
	public float keepDistance;

	/// <summary>
	/// Not a column: Boss.OnRandomFollow sets it while the boss rides.
	/// </summary>
	public int maxFollowTargetOffset;

	[Token(Token = "0x6000B90")]
	[Address(RVA = "0x99DA88", Offset = "0x99DA88", VA = "0x99DA88")]
	public static void SetSerializeCsv(string csv)
	{
		// Example: a first call with text A sets sCSV and parses, with nothing to clear because
		// msData is still null. A second call with A while sInitialized is true does nothing at
		// all.
		if(sCSV != csv)
		{
			sCSV = csv;

			if(msData != null) msData.Clear();
			// The flag is reset before Serialize because, when the new text is null, Serialize
			// returns at once and would otherwise leave it true for a table that is now empty.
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

	[Token(Token = "0x6000B91")]
	[Address(RVA = "0x99DB00", Offset = "0x99DB00", VA = "0x99DB00")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, BossAttributeTemplate>(105);
			}
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			// Set only after DeserializeList returns, so an exception leaves the flag false and
			// the dictionary empty or partly filled.
			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000B92")]
	[Address(RVA = "0x99DF50", Offset = "0x99DF50", VA = "0x99DF50")]
	public static List<BossAttributeTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<BossAttributeTemplate>(keys);
	}

	[Token(Token = "0x6000B93")]
	[Address(RVA = "0x99E25C", Offset = "0x99E25C", VA = "0x99E25C")]
	public static Dictionary<string, BossAttributeTemplate> Dic()
	{
		// Null until Serialize has run once with non-null text.
		return msData;
	}

	[Token(Token = "0x6000B94")]
	[Address(RVA = "0x99E2C8", Offset = "0x99E2C8", VA = "0x99E2C8")]
	public static BossAttributeTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<BossAttributeTemplate>(keys);
	}

	[Token(Token = "0x6000B95")]
	[Address(RVA = "0x99E4B0", Offset = "0x99E4B0", VA = "0x99E4B0")]
	static BossAttributeTemplate()
	{
	}
}
