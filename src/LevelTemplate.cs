/*
 * Holds the level table, parsed from its CSV text into a shared dictionary keyed by string, using
 * the same SetSerializeCsv, Serialize and Dic steps as the other template tables. Its rows link to
 * StringTemplate, UrgentTaskTemplate, AITemplate and BossTemplate rows, and ConfigManager loads
 * all four of those tables before this one.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class LevelTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, LevelTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public LevelType type;

	public RecommendType recommend;

	public int gemReward;

	public StringTemplate tips;

	public List<StringTemplate> tipsList;

	public UrgentTaskTemplate urgentTask;

	public List<UrgentTaskTemplate> urgentTaskList;

	public string curvedMap;

	public string resPath;

	public AITemplate ai;

	public List<AITemplate> aiList;

	public BossTemplate boss;

	public List<BossTemplate> bossList;

	public static void SetSerializeCsv(string csv)
	{
		if(sCSV != csv)
		{
			sCSV = csv;

			// This Clear is what empties the table when csv is null, because Serialize leaves
			// msData untouched when sCSV is null; sInitialized then stays false.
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
				msData = new Dictionary<string, LevelTemplate>(105);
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

	public static List<LevelTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<LevelTemplate>(keys);
	}

	public static Dictionary<string, LevelTemplate> Dic()
	{
		return msData;
	}

	public static LevelTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<LevelTemplate>(keys);
	}
}
