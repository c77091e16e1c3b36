/*
 * Holds the motorcycle table: prefab, icon, unlock level, gem price and ad counts per row, plus
 * links to StringTemplate, QualityTemplate and MotorcycleAttributeTemplate rows, all loaded
 * earlier by ConfigManager. SetSerializeCsv stores the text and calls Serialize to fill the shared
 * dictionary that Dic returns.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class MotorcycleTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, MotorcycleTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public string prefabPath;

	public string icon;

	public StringTemplate name;

	public List<StringTemplate> nameList;

	public QualityTemplate quality;

	public List<QualityTemplate> qualityList;

	public string accelerateEffect;

	public bool enableTireTrace;

	public MotorCapacity capacity;

	public string capacityIcon;

	public float capacityDuration;

	public bool activityGet;

	public int unlockLevel;

	public string getIAP;

	public int getGemPrice;

	public int getAdsTimes;

	public MotorcycleAttributeTemplate attribute;

	public List<MotorcycleAttributeTemplate> attributeList;

	public static void SetSerializeCsv(string csv)
	{
		// Example: Initialize passes text T and it is parsed. Reset passes null, which differs, so
		// the rows are cleared and sInitialized stays false. The next Initialize passes T, which
		// differs from null, so it is parsed again.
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
				msData = new Dictionary<string, MotorcycleTemplate>(105);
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

	public static List<MotorcycleTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<MotorcycleTemplate>(keys);
	}

	public static Dictionary<string, MotorcycleTemplate> Dic()
	{
		return msData;
	}

	public static MotorcycleTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<MotorcycleTemplate>(keys);
	}
}
