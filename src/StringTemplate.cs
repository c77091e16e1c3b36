/*
 * Maps string keys to StringTemplate rows holding a text field, kept in static state that
 * SetSerializeCsv and Serialize rebuild from CSV text. Dic returns the dictionary directly, which
 * is null before any non-null text is serialized. Lis and Tem leave lookup to TableManager.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x200003D")]
public class StringTemplate
{
	[Token(Token = "0x4000B22")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, StringTemplate> msData;

	[Token(Token = "0x4000B23")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B24")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B25")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B26")]
	[FieldOffset(Offset = "0x18")]
	public string text;

	[Token(Token = "0x6000BF0")]
	[Address(RVA = "0x2CE170", Offset = "0x2CE170", VA = "0x2CE170")]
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
			// Reached with unchanged non-null text. Skipping when sInitialized is true avoids
			// reparsing the same input.
			if(!sInitialized)
			{
				Serialize();
			}
		}
	}

	[Token(Token = "0x6000BF1")]
	[Address(RVA = "0x2CE1E8", Offset = "0x2CE1E8", VA = "0x2CE1E8")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, StringTemplate>(105);
			}
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			// The flag goes up only after the deserialize call returns normally.
			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	[Token(Token = "0x6000BF2")]
	[Address(RVA = "0x2CE50C", Offset = "0x2CE50C", VA = "0x2CE50C")]
	public static List<StringTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<StringTemplate>(keys);
	}

	/// <summary>
	/// Returns the shared reference, not a copy. Serialize reuses and clears this same object, so a
	/// held reference sees later rebuilds.
	/// </summary>
	[Token(Token = "0x6000BF3")]
	[Address(RVA = "0x2CE818", Offset = "0x2CE818", VA = "0x2CE818")]
	public static Dictionary<string, StringTemplate> Dic()
	{
		return msData;
	}

	[Token(Token = "0x6000BF4")]
	[Address(RVA = "0x2CE884", Offset = "0x2CE884", VA = "0x2CE884")]
	public static StringTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<StringTemplate>(keys);
	}
}
