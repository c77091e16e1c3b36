/*
 * Caches SoundTemplate rows in one static dictionary keyed by string and filled from CSV text.
 * SetSerializeCsv stores the text, and Serialize rebuilds msData through
 * CSVManager.DeserializeList. Dic hands back the live dictionary, so edits made by a caller change
 * the shared table.
 */
using System.Collections.Generic;
using Common;
using Il2CppDummyDll;

[Token(Token = "0x200003C")]
public class SoundTemplate
{
	[Token(Token = "0x4000B1A")]
	[FieldOffset(Offset = "0x0")]
	protected static Dictionary<string, SoundTemplate> msData;

	[Token(Token = "0x4000B1B")]
	[FieldOffset(Offset = "0x8")]
	protected static string sCSV;

	[Token(Token = "0x4000B1C")]
	[FieldOffset(Offset = "0x10")]
	protected static bool sInitialized;

	[Token(Token = "0x4000B1D")]
	[FieldOffset(Offset = "0x10")]
	public string key;

	[Token(Token = "0x4000B1E")]
	[FieldOffset(Offset = "0x18")]
	public string ClipPath;

	[Token(Token = "0x4000B1F")]
	[FieldOffset(Offset = "0x20")]
	public float Delay;

	[Token(Token = "0x4000B20")]
	[FieldOffset(Offset = "0x24")]
	public float volume;

	[Token(Token = "0x4000B21")]
	[FieldOffset(Offset = "0x28")]
	public bool IsLoop;

	[Token(Token = "0x6000BE9")]
	[Address(RVA = "0xA1AFB8", Offset = "0xA1AFB8", VA = "0xA1AFB8")]
	public static void SetSerializeCsv(string csv)
	{
		// String != compares contents, so passing an equal copy of the current text does not
		// trigger a rebuild.
		if(sCSV != csv)
		{
			sCSV = csv;

			// This clear is needed for the null case: Serialize returns early on null, so without
			// it the old rows would survive.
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

	[Token(Token = "0x6000BEA")]
	[Address(RVA = "0xA1B030", Offset = "0xA1B030", VA = "0xA1B030")]
	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				// 105 is only the starting capacity, and the dictionary can grow past it.
				msData = new Dictionary<string, SoundTemplate>(105);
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

	[Token(Token = "0x6000BEB")]
	[Address(RVA = "0xA1B408", Offset = "0xA1B408", VA = "0xA1B408")]
	public static List<SoundTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<SoundTemplate>(keys);
	}

	[Token(Token = "0x6000BEC")]
	[Address(RVA = "0xA1B714", Offset = "0xA1B714", VA = "0xA1B714")]
	public static Dictionary<string, SoundTemplate> Dic()
	{
		return msData;
	}

	[Token(Token = "0x6000BED")]
	[Address(RVA = "0xA1ACD8", Offset = "0xA1ACD8", VA = "0xA1ACD8")]
	public static SoundTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<SoundTemplate>(keys);
	}
}
