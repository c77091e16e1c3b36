/*
 * Keeps combo-kill rows, each holding icon, numbericon and soundKey strings, in a static
 * dictionary built from CSV text. SetSerializeCsv decides whether to rebuild, and Serialize
 * refills the dictionary. Lookups go through the TableManager singleton (Lis, Tem), or straight to
 * msData (Dic).
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200002A")]
public class CombKillTemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A5B")]
	protected static Dictionary<string, CombKillTemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A5C")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A5D")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A5E")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A5F")]
	public string icon;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A60")]
	public string numbericon;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A61")]
	public string soundKey;

	[Token(Token = "0x6000B9E")]
	[Address(RVA = "0x9A5754", Offset = "0x9A5754", VA = "0x9A5754")]
	public static void SetSerializeCsv(string csv)
	{
		// New text always triggers a reparse. Equal text reparses only if sInitialized is false,
		// so repeated calls with the same table cost nothing once it has loaded.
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

	[Token(Token = "0x6000B9F")]
	[Address(RVA = "0x9A57CC", Offset = "0x9A57CC", VA = "0x9A57CC")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, CombKillTemplate>(105);
			}
			msData.Clear();

			// Rows come only from sCSV; the dictionary was emptied just above, so rows from an
			// earlier table never mix with the new ones.
			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000BA0")]
	[Address(RVA = "0x9A5B28", Offset = "0x9A5B28", VA = "0x9A5B28")]
	public static List<CombKillTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<CombKillTemplate>(keys);
	}

	[Token(Token = "0x6000BA1")]
	[Address(RVA = "0x9A5E34", Offset = "0x9A5E34", VA = "0x9A5E34")]
	public static Dictionary<string, CombKillTemplate> Dic()
	{
		return msData;
	}

	[Token(Token = "0x6000BA2")]
	[Address(RVA = "0x9A5EA0", Offset = "0x9A5EA0", VA = "0x9A5EA0")]
	public static CombKillTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<CombKillTemplate>(keys);
	}

	[Token(Token = "0x6000BA3")]
	[Address(RVA = "0x9A6088", Offset = "0x9A6088", VA = "0x9A6088")]
	static CombKillTemplate()
	{
	}
}
