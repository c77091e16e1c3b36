/*
 * Holds the quality table, parsed from CSV text into a shared dictionary; each row has a key, a
 * level, a StringTemplate description link and three int fields. ConfigManager loads it after
 * StringTemplate and before the motorcycle tables, which link here.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class QualityTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, QualityTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public int R;

	public int G;

	public int B;

	public StringTemplate description;

	public List<StringTemplate> descriptionList;

	public int level;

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

	protected static void Serialize()
	{
		if( sCSV != null )
		{
			if( msData == null )
			{
				msData = new Dictionary<string, QualityTemplate>(105);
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

	public static List<QualityTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<QualityTemplate>(keys);
	}

	public static Dictionary<string, QualityTemplate> Dic()
	{
		// Returns the live dictionary, not a copy. It is null until a non-null text has been
		// parsed, and empty rather than null after ConfigManager.Reset.
		return msData;
	}

	public static QualityTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<QualityTemplate>(keys);
	}
}
