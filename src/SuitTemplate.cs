/*
 * Loads SuitTemplate rows, each a key plus texPath, into a static dictionary from CSV text.
 * SetSerializeCsv is the entry point: it records the text, resets the table when the text changes
 * and calls Serialize, which reuses msData across rebuilds. Lis and Tem query the TableManager
 * instance instead of msData.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x200003E")]
public class SuitTemplate
{
	[Token(Token = "0x4000B27")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, SuitTemplate> msData;

	[Token(Token = "0x4000B28")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B29")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B2A")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B2B")]
	[FieldOffset(Offset = "0x18")]
	public string texPath;

	/// <summary>
	/// Calling with null first does nothing. sCSV is already null, so neither branch runs and
	/// msData stays null.
	/// </summary>
	[Token(Token = "0x6000BF7")]
	[Address(RVA = "0x2CEB2C", Offset = "0x2CEB2C", VA = "0x2CEB2C")]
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

	[Token(Token = "0x6000BF8")]
	[Address(RVA = "0x2CEBA4", Offset = "0x2CEBA4", VA = "0x2CEBA4")]
	protected static void Serialize()
	{
		// With null text, msData and sInitialized are left as they are.
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, SuitTemplate>(105);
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

	[Token(Token = "0x6000BF9")]
	[Address(RVA = "0x2CEEC8", Offset = "0x2CEEC8", VA = "0x2CEEC8")]
	public static List<SuitTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<SuitTemplate>(keys);
	}

	[Token(Token = "0x6000BFA")]
	[Address(RVA = "0x2CF1D4", Offset = "0x2CF1D4", VA = "0x2CF1D4")]
	public static Dictionary<string, SuitTemplate> Dic()
	{
		return msData;
	}

	/// <summary>
	/// All keys are forwarded as one object array to SelectTemplate.
	/// </summary>
	[Token(Token = "0x6000BFB")]
	[Address(RVA = "0x2CF240", Offset = "0x2CF240", VA = "0x2CF240")]
	public static SuitTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<SuitTemplate>(keys);
	}
}
