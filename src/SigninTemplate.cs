/*
 * Holds a static table of SigninTemplate rows keyed by string and rebuilt from CSV text.
 * SetSerializeCsv decides whether the stored text needs parsing. Serialize empties msData and
 * passes it with sCSV to CSVManager.DeserializeList. Dic returns that same live dictionary, while
 * Lis and Tem go to the TableManager instance and do not read msData here.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x200003B")]
public class SigninTemplate
{
	[Token(Token = "0x4000B0F")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, SigninTemplate> msData;

	[Token(Token = "0x4000B10")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	/// <summary>
	/// Set only once a Serialize pass on non-null text has completed, and reset whenever different
	/// text arrives.
	/// </summary>
	[Token(Token = "0x4000B11")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B12")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B13")]
	[FieldOffset(Offset = "0x18")]
	public string icon;

	[Token(Token = "0x4000B14")]
	[FieldOffset(Offset = "0x20")]
	public WeaponTemplate weaponReward;

	[Token(Token = "0x4000B15")]
	[FieldOffset(Offset = "0x28")]
	public List<WeaponTemplate> weaponRewardList;

	[Token(Token = "0x4000B16")]
	[FieldOffset(Offset = "0x30")]
	public MotorcycleTemplate motorReward;

	[Token(Token = "0x4000B17")]
	[FieldOffset(Offset = "0x38")]
	public List<MotorcycleTemplate> motorRewardList;

	[Token(Token = "0x4000B18")]
	[FieldOffset(Offset = "0x40")]
	public int coinRewardCount;

	[Token(Token = "0x4000B19")]
	[FieldOffset(Offset = "0x44")]
	public int gemRewardCount;

	/// <summary>
	/// New text always triggers a reparse. The same non-null text is reparsed only if the last pass
	/// never completed; otherwise nothing happens. Passing null after real text empties the rows
	/// and leaves sInitialized false.
	/// </summary>
	[Token(Token = "0x6000BE2")]
	[Address(RVA = "0xA18700", Offset = "0xA18700", VA = "0xA18700")]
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
				Serialize();
			}
		}
	}

	[Token(Token = "0x6000BE3")]
	[Address(RVA = "0xA18778", Offset = "0xA18778", VA = "0xA18778")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, SigninTemplate>(105);
			}
			// The dictionary is cleared even when it was just created. sInitialized is set only
			// after DeserializeList returns, so if that call throws, the same text is retried on
			// the next SetSerializeCsv.
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000BE4")]
	[Address(RVA = "0xA16EF0", Offset = "0xA16EF0", VA = "0xA16EF0")]
	public static List<SigninTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<SigninTemplate>(keys);
	}

	[Token(Token = "0x6000BE5")]
	[Address(RVA = "0xA18FDC", Offset = "0xA18FDC", VA = "0xA18FDC")]
	public static Dictionary<string, SigninTemplate> Dic()
	{
		return msData;
	}

	[Token(Token = "0x6000BE6")]
	[Address(RVA = "0xA19048", Offset = "0xA19048", VA = "0xA19048")]
	public static SigninTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<SigninTemplate>(keys);
	}
}
