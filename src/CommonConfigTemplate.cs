/*
 * Carries game-wide settings as CSV rows: starting currency, the level at which each home feature
 * opens, bullet-time and sensitivity values, attribute caps, and shop and trial item references.
 * Rows reach other tables through WeaponTemplate, MotorcycleTemplate and
 * CommonConfigActivityExchangeTemplate fields, each paired with a list. Loading follows the same
 * flow as the other tables: SetSerializeCsv stores the text, Serialize rebuilds the static msData
 * and then sets sInitialized. Rows are read back through Dic directly, or through Lis and Tem via
 * TableManager.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x200002C")]
public class CommonConfigTemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A6D")]
	protected static Dictionary<string, CommonConfigTemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A6E")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A6F")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A70")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A71")]
	public int initialGem;

	[FieldOffset(Offset = "0x1C")]
	[Token(Token = "0x4000A72")]
	public int initialCoin;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A73")]
	public int authenticationGem;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A74")]
	public CommonConfigActivityExchangeTemplate activityExchange;

	/// <summary>
	/// Paired with activityExchange above. Both hold rows of the exchange table rather than copies
	/// of its columns.
	/// </summary>
	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000A75")]
	public List<CommonConfigActivityExchangeTemplate> activityExchangeList;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000A76")]
	public int Home_Shield_OpenLevel;

	[FieldOffset(Offset = "0x3C")]
	[Token(Token = "0x4000A77")]
	public int Home_AttributePanel_OpenLevel;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x4000A78")]
	public int Home_Weapon_OpenLevel;

	[FieldOffset(Offset = "0x44")]
	[Token(Token = "0x4000A79")]
	public int Home_Motor_OpenLevel;

	[FieldOffset(Offset = "0x48")]
	[Token(Token = "0x4000A7A")]
	public int Home_Task_OpenLevel;

	[FieldOffset(Offset = "0x4C")]
	[Token(Token = "0x4000A7B")]
	public int Home_Signin_OpenLevel;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x4000A7C")]
	public float Motorcycle_BrokenEffect_HP_Ratio;

	[FieldOffset(Offset = "0x54")]
	[Token(Token = "0x4000A7D")]
	public float Pursuit_Range;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x4000A7E")]
	public WeaponTemplate TrialWeapon;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x4000A7F")]
	public List<WeaponTemplate> TrialWeaponList;

	[FieldOffset(Offset = "0x68")]
	[Token(Token = "0x4000A80")]
	public WeaponTemplate Shop_Weapon;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4000A81")]
	public List<WeaponTemplate> Shop_WeaponList;

	[FieldOffset(Offset = "0x78")]
	[Token(Token = "0x4000A82")]
	public MotorcycleTemplate Shop_Motorcycle;

	[FieldOffset(Offset = "0x80")]
	[Token(Token = "0x4000A83")]
	public List<MotorcycleTemplate> Shop_MotorcycleList;

	[FieldOffset(Offset = "0x88")]
	[Token(Token = "0x4000A84")]
	public int DefeatPlayerCoinReward;

	[FieldOffset(Offset = "0x8C")]
	[Token(Token = "0x4000A85")]
	public int BulletTime_GemReward;

	[FieldOffset(Offset = "0x90")]
	[Token(Token = "0x4000A86")]
	public float BulletTime_duration;

	[FieldOffset(Offset = "0x94")]
	[Token(Token = "0x4000A87")]
	public float BulletTime_timeScale;

	/// <summary>
	/// Sensitivity_min and Sensitivity_max are read as a pair. This code does not check that min is
	/// not above max.
	/// </summary>
	[FieldOffset(Offset = "0x98")]
	[Token(Token = "0x4000A88")]
	public float Sensitivity_min;

	[FieldOffset(Offset = "0x9C")]
	[Token(Token = "0x4000A89")]
	public float Sensitivity_max;

	[FieldOffset(Offset = "0xA0")]
	[Token(Token = "0x4000A8A")]
	public float Motor_attribute_max;

	[FieldOffset(Offset = "0xA4")]
	[Token(Token = "0x4000A8B")]
	public float Weapon_attribute_max;

	/// <summary>
	/// GameManager's rewards: the coins for each finishing rank (first place first) and the
	/// multiples and count of the free (ad) rewards.
	/// </summary>
	public List<int> RankCoinRewards;

	public int GameReward_Getfree_Multiple;

	public int GetfreeGem_Reward_Multiple;

	public int GetfreeGem_Reward_Count;

	public int Signin_Getfree_Multiple;

	[Token(Token = "0x6000BAC")]
	[Address(RVA = "0x9A6FBC", Offset = "0x9A6FBC", VA = "0x9A6FBC")]
	public static void SetSerializeCsv(string csv)
	{
		// Only a change of contents resets state. Resetting the same text after a completed load
		// leaves msData and sInitialized untouched.
		if(sCSV != csv)
		{
			sCSV = csv;

			if(msData != null) msData.Clear();
			// The flag is cleared before Serialize runs. If parsing throws, the table then reads
			// as not loaded, and the next call with this text retries.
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

	[Token(Token = "0x6000BAD")]
	[Address(RVA = "0x9A7034", Offset = "0x9A7034", VA = "0x9A7034")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, CommonConfigTemplate>(105);
			}
			// The same-text retry path reaches this without an earlier clear, so this line removes
			// any rows from an interrupted parse.
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			// Reached only after DeserializeList returns normally, so true means the last non-null
			// text was parsed to the end.
			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000BAE")]
	[Address(RVA = "0x9A8084", Offset = "0x9A8084", VA = "0x9A8084")]
	public static List<CommonConfigTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<CommonConfigTemplate>(keys);
	}

	[Token(Token = "0x6000BAF")]
	[Address(RVA = "0x9A8390", Offset = "0x9A8390", VA = "0x9A8390")]
	public static Dictionary<string, CommonConfigTemplate> Dic()
	{
		// Shared mutable state: edits made through this reference change the table for every
		// caller until the next reload clears it.
		return msData;
	}

	[Token(Token = "0x6000BB0")]
	[Address(RVA = "0x9A83FC", Offset = "0x9A83FC", VA = "0x9A83FC")]
	public static CommonConfigTemplate Tem(params object[] keys)
	{
		// Keys are passed as given to TableManager, and any match, miss or error handling happens
		// there, not in this class.
		return TableManager.GetInstance().SelectTemplate<CommonConfigTemplate>(keys);
	}

	[Token(Token = "0x6000BB1")]
	[Address(RVA = "0x9A85E4", Offset = "0x9A85E4", VA = "0x9A85E4")]
	static CommonConfigTemplate()
	{
	}
}
