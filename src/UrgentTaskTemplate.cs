/*
 * Parses UrgentTaskTemplate rows from CSV text into a static string-keyed dictionary. Each row has
 * an icon, a description as StringTemplate references, a gemRewardCount, an UrgentTaskType and an
 * int value. SetSerializeCsv controls when Serialize rebuilds msData, Dic returns the live
 * dictionary, and Lis and Tem query TableManager.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x2000042")]
public class UrgentTaskTemplate
{
	[Token(Token = "0x4000B49")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, UrgentTaskTemplate> msData;

	[Token(Token = "0x4000B4A")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	/// <summary>
	/// False until a rebuild completes, and false again after null text replaces earlier text.
	/// </summary>
	[Token(Token = "0x4000B4B")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B4C")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B4D")]
	[FieldOffset(Offset = "0x18")]
	public string icon;

	[Token(Token = "0x4000B4E")]
	[FieldOffset(Offset = "0x20")]
	public StringTemplate description;

	[Token(Token = "0x4000B4F")]
	[FieldOffset(Offset = "0x28")]
	public List<StringTemplate> descriptionList;

	[Token(Token = "0x4000B50")]
	[FieldOffset(Offset = "0x30")]
	public int gemRewardCount;

	[Token(Token = "0x4000B51")]
	[FieldOffset(Offset = "0x34")]
	public UrgentTaskType type;

	[Token(Token = "0x4000B52")]
	[FieldOffset(Offset = "0x38")]
	public int value;

	[Token(Token = "0x6000C13")]
	[Address(RVA = "0x967170", Offset = "0x967170", VA = "0x967170")]
	public static void SetSerializeCsv(string csv)
	{
		// Takes the rebuild path for any change, including a change to or from null.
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

	[Token(Token = "0x6000C14")]
	[Address(RVA = "0x9671E8", Offset = "0x9671E8", VA = "0x9671E8")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, UrgentTaskTemplate>(105);
			}
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			// Not reached if DeserializeList throws, which leaves the table marked unbuilt.
			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000C15")]
	[Address(RVA = "0x9679A8", Offset = "0x9679A8", VA = "0x9679A8")]
	public static List<UrgentTaskTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<UrgentTaskTemplate>(keys);
	}

	[Token(Token = "0x6000C16")]
	[Address(RVA = "0x967CB4", Offset = "0x967CB4", VA = "0x967CB4")]
	public static Dictionary<string, UrgentTaskTemplate> Dic()
	{
		// Callers get the shared dictionary itself and can change the table for everyone.
		return msData;
	}

	[Token(Token = "0x6000C17")]
	[Address(RVA = "0x967D20", Offset = "0x967D20", VA = "0x967D20")]
	public static UrgentTaskTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<UrgentTaskTemplate>(keys);
	}
}
