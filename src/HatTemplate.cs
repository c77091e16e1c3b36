/*
 * Holds the hat table: SetSerializeCsv takes the CSV text ConfigManager reads from
 * Resources/Config/HatTemplate.csv, Serialize parses it into a shared dictionary of rows with a
 * key and a prefab path, and Dic returns that dictionary. Lis and Tem pass keyed lookups to
 * TableManager instead.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class HatTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, HatTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public string prefabPath;

	public static void SetSerializeCsv(string csv)
	{
		// String comparison by value, so passing the same text again skips parsing unless the last
		// parse did not finish.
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
				msData = new Dictionary<string, HatTemplate>(105);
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

	public static List<HatTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<HatTemplate>(keys);
	}

	public static Dictionary<string, HatTemplate> Dic()
	{
		return msData;
	}

	public static HatTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<HatTemplate>(keys);
	}
}
