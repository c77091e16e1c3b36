/*
 * Keeps AI rider settings as rows parsed from CSV text into one static dictionary that the whole
 * class shares. SetSerializeCsv is the entry point: it records the text, and when the rows need
 * rebuilding it runs Serialize, which refills msData and then sets sInitialized. Dic hands out
 * that dictionary itself, while Lis and Tem send their key lookups to the TableManager singleton
 * instead of reading msData. Calling Dic before any non-null CSV has been parsed returns null.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;
using UnityEngine;

[Token(Token = "0x2000027")]
public class AITemplate
{
	[FieldOffset(Offset = "0x0")]
	[Token(Token = "0x4000A2B")]
	protected static Dictionary<string, AITemplate> msData;

	[FieldOffset(Offset = "0x8")]
	[Token(Token = "0x4000A2C")]
	protected static string sCSV;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A2D")]
	protected static bool sInitialized;

	[FieldOffset(Offset = "0x10")]
	[Token(Token = "0x4000A2E")]
	public string key;

	[FieldOffset(Offset = "0x18")]
	[Token(Token = "0x4000A2F")]
	public StringTemplate name;

	[FieldOffset(Offset = "0x20")]
	[Token(Token = "0x4000A30")]
	public List<StringTemplate> nameList;

	[FieldOffset(Offset = "0x28")]
	[Token(Token = "0x4000A31")]
	public MotorcycleTemplate motor;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000A32")]
	public List<MotorcycleTemplate> motorList;

	[FieldOffset(Offset = "0x38")]
	[Token(Token = "0x4000A33")]
	public int motorLevel;

	[FieldOffset(Offset = "0x40")]
	[Token(Token = "0x4000A34")]
	public WeaponTemplate weapon;

	[FieldOffset(Offset = "0x48")]
	[Token(Token = "0x4000A35")]
	public List<WeaponTemplate> weaponList;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x4000A36")]
	public int weaponLevel;

	[FieldOffset(Offset = "0x58")]
	[Token(Token = "0x4000A37")]
	public HatTemplate hat;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x4000A38")]
	public List<HatTemplate> hatList;

	[FieldOffset(Offset = "0x68")]
	[Token(Token = "0x4000A39")]
	public SuitTemplate suit;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4000A3A")]
	public List<SuitTemplate> suitList;

	[FieldOffset(Offset = "0x78")]
	[Token(Token = "0x4000A3B")]
	public float waitingDistance;

	[FieldOffset(Offset = "0x7C")]
	[Token(Token = "0x4000A3C")]
	public int hurtToBeatBack;

	[FieldOffset(Offset = "0x80")]
	[Token(Token = "0x4000A3D")]
	public int attackPossibility;

	[FieldOffset(Offset = "0x84")]
	[Token(Token = "0x4000A3E")]
	public float radarCastDistance;

	[FieldOffset(Offset = "0x88")]
	[Token(Token = "0x4000A3F")]
	public float speedScale;

	[FieldOffset(Offset = "0x8C")]
	[Token(Token = "0x4000A40")]
	public float idlingScale;

	[FieldOffset(Offset = "0x90")]
	[Token(Token = "0x4000A41")]
	public float sprintScale;

	[FieldOffset(Offset = "0x94")]
	[Token(Token = "0x4000A42")]
	public float pursuitWidth;

	[FieldOffset(Offset = "0x98")]
	[Token(Token = "0x4000A43")]
	public float pursuitDistance;

	[Token(Token = "0x6000B89")]
	[Address(RVA = "0x999064", Offset = "0x999064", VA = "0x999064")]
	public static void SetSerializeCsv(string csv)
	{
		// The != on strings compares contents, so passing identical text skips the reset. Passing
		// null after a table was loaded sets sCSV to null, clears msData and leaves sInitialized
		// false, because Serialize does nothing for null.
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

	[Token(Token = "0x6000B8A")]
	[Address(RVA = "0x9990DC", Offset = "0x9990DC", VA = "0x9990DC")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, AITemplate>(105);
			}
			// This clear matters on the same-text retry path, where SetSerializeCsv does not clear
			// first and rows left by a parse that stopped part way would remain.
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000B8B")]
	[Address(RVA = "0x99AE74", Offset = "0x99AE74", VA = "0x99AE74")]
	public static List<AITemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<AITemplate>(keys);
	}

	[Token(Token = "0x6000B8C")]
	[Address(RVA = "0x99B180", Offset = "0x99B180", VA = "0x99B180")]
	public static Dictionary<string, AITemplate> Dic()
	{
		// Returns the live instance, so entries a caller adds or removes are seen by every later
		// reader and are wiped by the next reload.
		return msData;
	}

	[Token(Token = "0x6000B8D")]
	[Address(RVA = "0x99B1EC", Offset = "0x99B1EC", VA = "0x99B1EC")]
	public static AITemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<AITemplate>(keys);
	}

	[Token(Token = "0x6000B8E")]
	[Address(RVA = "0x99B3D4", Offset = "0x99B3D4", VA = "0x99B3D4")]
	static AITemplate()
	{
	}
}
