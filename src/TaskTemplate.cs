/*
 * Builds a static, string-keyed table of TaskTemplate rows from CSV text. Each row carries a
 * description as StringTemplate references, a gemRewardCount, a TaskType and an int value.
 * SetSerializeCsv and Serialize manage the rebuild, Dic exposes the table, and Lis and Tem resolve
 * through TableManager.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x200003F")]
public class TaskTemplate
{
	[Token(Token = "0x4000B2C")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, TaskTemplate> msData;

	[Token(Token = "0x4000B2D")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B2E")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B2F")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	/// <summary>
	/// Typed as StringTemplate, not plain text; StringTemplate keeps its own rows in its own static
	/// table.
	/// </summary>
	[Token(Token = "0x4000B30")]
	[FieldOffset(Offset = "0x18")]
	public StringTemplate description;

	[Token(Token = "0x4000B31")]
	[FieldOffset(Offset = "0x20")]
	public List<StringTemplate> descriptionList;

	[Token(Token = "0x4000B32")]
	[FieldOffset(Offset = "0x28")]
	public int gemRewardCount;

	[Token(Token = "0x4000B33")]
	[FieldOffset(Offset = "0x2C")]
	public TaskType type;

	[Token(Token = "0x4000B34")]
	[FieldOffset(Offset = "0x30")]
	public int value;

	[Token(Token = "0x6000BFE")]
	[Address(RVA = "0x2D91C4", Offset = "0x2D91C4", VA = "0x2D91C4")]
	public static void SetSerializeCsv(string csv)
	{
		// For different text, this branch stores it, empties the old rows and drops the flag
		// before rebuilding, so a failed rebuild never looks finished.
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

	/// <summary>
	/// Allocates msData on first use and then always clears it, so the dictionary is empty when
	/// DeserializeList receives it.
	/// </summary>
	[Token(Token = "0x6000BFF")]
	[Address(RVA = "0x2D923C", Offset = "0x2D923C", VA = "0x2D923C")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, TaskTemplate>(105);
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

	[Token(Token = "0x6000C00")]
	[Address(RVA = "0x2D065C", Offset = "0x2D065C", VA = "0x2D065C")]
	public static List<TaskTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<TaskTemplate>(keys);
	}

	[Token(Token = "0x6000C01")]
	[Address(RVA = "0x2D99D4", Offset = "0x2D99D4", VA = "0x2D99D4")]
	public static Dictionary<string, TaskTemplate> Dic()
	{
		return msData;
	}

	[Token(Token = "0x6000C02")]
	[Address(RVA = "0x2D0EE8", Offset = "0x2D0EE8", VA = "0x2D0EE8")]
	public static TaskTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<TaskTemplate>(keys);
	}
}
