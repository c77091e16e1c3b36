/*
 * Describes activity exchange offers: each row links a WeaponTemplate, with a companion list, to
 * integer price and reward amounts for the weapon, coins and gems. Rows are parsed from CSV text
 * into a static dictionary by SetSerializeCsv and Serialize. CommonConfigTemplate rows point back
 * into this table through their activityExchange fields.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200002B")]
public class CommonConfigActivityExchangeTemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A62")]
	protected static Dictionary<string, CommonConfigActivityExchangeTemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A63")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A64")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A65")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A66")]
	public WeaponTemplate weapon;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A67")]
	public List<WeaponTemplate> weaponList;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A68")]
	public int weaponPrice;

	[FieldOffset(Offset = "0x2C")]
	[Token(Token = "0x4000A69")]
	public int coinReward;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000A6A")]
	public int coinPrice;

	[FieldOffset(Offset = "0x34")]
	[Token(Token = "0x4000A6B")]
	public int gemReward;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000A6C")]
	public int gemPrice;

	[Token(Token = "0x6000BA5")]
	[Address(RVA = "0x9A61B0", Offset = "0x9A61B0", VA = "0x9A61B0")]
	public static void SetSerializeCsv(string csv)
	{
		// Example: after SetSerializeCsv(A) has loaded, SetSerializeCsv(B) clears the A rows and
		// parses B. A call of SetSerializeCsv(null) then empties the table and keeps it empty
		// until non-null text arrives.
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

	[Token(Token = "0x6000BA6")]
	[Address(RVA = "0x9A6228", Offset = "0x9A6228", VA = "0x9A6228")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, CommonConfigActivityExchangeTemplate>(105);
			}
			msData.Clear();

			// The dictionary and the CSV text are handed to CSVManager; the null third argument is
			// passed through unchanged.
			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000BA7")]
	[Address(RVA = "0x9A68C4", Offset = "0x9A68C4", VA = "0x9A68C4")]
	public static List<CommonConfigActivityExchangeTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<CommonConfigActivityExchangeTemplate>(keys);
	}

	[Token(Token = "0x6000BA8")]
	[Address(RVA = "0x9A6BD0", Offset = "0x9A6BD0", VA = "0x9A6BD0")]
	public static Dictionary<string, CommonConfigActivityExchangeTemplate> Dic()
	{
		// Null before the first successful load; afterwards always the same dictionary object,
		// even across reloads.
		return msData;
	}

	[Token(Token = "0x6000BA9")]
	[Address(RVA = "0x9A6C3C", Offset = "0x9A6C3C", VA = "0x9A6C3C")]
	public static CommonConfigActivityExchangeTemplate Tem(params object[] keys)
	{
		// Unlike Dic, this does not read msData here; the result depends on TableManager.
		return TableManager.GetInstance().SelectTemplate<CommonConfigActivityExchangeTemplate>(keys);
	}

	[Token(Token = "0x6000BAA")]
	[Address(RVA = "0x9A6E24", Offset = "0x9A6E24", VA = "0x9A6E24")]
	static CommonConfigActivityExchangeTemplate()
	{
	}
}
