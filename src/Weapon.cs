/*
 * Three table row types, for weapons, weapon motions and weapon attributes, share one loading
 * pattern: each keeps its own static CSV text, a keyed dictionary of rows and an initialized flag.
 * SetSerializeCsv parses the CSV into that dictionary through CSVManager, and Dic hands it out.
 * Lis and Tem query TableManager instead of the local dictionary. WeaponTemplate rows refer to
 * motion and attribute rows, and also to string, quality and sound templates, each as a single
 * field beside a list.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Runtime.Serialization.Formatters.Binary;


using Common;


public class WeaponAttributeTemplate
{
	protected static Dictionary<string, WeaponAttributeTemplate> msData;

	protected static string sCSV;
	
	protected static bool sInitialized;
	
	public string key;

	public int refValue;
	
	public int upgradeCoinCost;

	public int ATK;

	public float modelScale;

	public float attackDistance;
	
	public int attackTimes;
	
	public float attackInterval;

	/// <summary>
	/// A new CSV replaces the old one and is parsed at once. The same non-null CSV is parsed only
	/// if it has not been parsed yet. Switching to null clears the rows and leaves the dictionary
	/// empty, or null if it was never built.
	/// </summary>
	public static void SetSerializeCsv( string csv )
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
				// Built once with room for 105 rows and cleared before each parse, so Dic callers
				// keep the same dictionary object across reloads.
				msData = new Dictionary<string, WeaponAttributeTemplate>(105);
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


	/// <summary>
	/// Goes through TableManager with the given key values rather than reading msData.
	/// </summary>
	public static List<WeaponAttributeTemplate> Lis( params object[] keys )
	{
		return TableManager.GetInstance().SelectList<WeaponAttributeTemplate>(keys);
	}


	/// <summary>
	/// Null until a non-null CSV has been parsed.
	/// </summary>
	public static Dictionary<string, WeaponAttributeTemplate> Dic()
	{
		return msData; 
	}


	public static WeaponAttributeTemplate Tem( params object[] keys )
	{
		return TableManager.GetInstance().SelectTemplate<WeaponAttributeTemplate>(keys);
	}
}


public class WeaponMotionTemplate
{
	protected static Dictionary<string, WeaponMotionTemplate> msData;
	
	protected static string sCSV;
	
	protected static bool sInitialized;
	
	public string key;

	public bool mirror;
	public float attackTriggerDelay;

	/// <summary>
	/// Follows the same reload rules as WeaponAttributeTemplate.SetSerializeCsv.
	/// </summary>
	public static void SetSerializeCsv( string csv )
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
				msData = new Dictionary<string, WeaponMotionTemplate>(105);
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


	public static List<WeaponMotionTemplate> Lis( params object[] keys )
	{
		return TableManager.GetInstance().SelectList<WeaponMotionTemplate>(keys);
	}


	public static Dictionary<string, WeaponMotionTemplate> Dic()
	{
		return msData; 
	}


	public static WeaponMotionTemplate Tem( params object[] keys )
	{
		return TableManager.GetInstance().SelectTemplate<WeaponMotionTemplate>(keys);
	}
}


/// <summary>
/// One weapon row; single reference fields such as motion and attribute sit beside list fields of
/// the same template type.
/// </summary>
public class WeaponTemplate
{
	protected static Dictionary<string, WeaponTemplate> msData;
	
	protected static string sCSV;
	
	protected static bool sInitialized;
	
	public string key;

	public StringTemplate name;
	public List<StringTemplate> nameList;
	public QualityTemplate quality;
	public List<QualityTemplate> qualityList;

	public bool activityGet;
	public int unlockLevel;

	public string getIAP;
	public int getGemPrice;
	public int getAdsTimes;

	public string prefabPath;
	public string icon;

	public SoundTemplate sound;
	public List<SoundTemplate> soundList;

	public WeaponMotionTemplate motion;
	public List<WeaponMotionTemplate> motionList;

	public WeaponType type;
	public bool attackMultipleTargets;
	public float attackBufferTime;
	public string attackEffect;
	public string hitEffect;
	public bool hitEffectToHead;
	public bool singleHand;
	
	public WeaponAttributeTemplate attribute;
	public List<WeaponAttributeTemplate> attributeList;

	/// <summary>
	/// Follows the same reload rules as WeaponAttributeTemplate.SetSerializeCsv.
	/// </summary>
	public static void SetSerializeCsv( string csv )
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
				msData = new Dictionary<string, WeaponTemplate>(105);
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


	public static List<WeaponTemplate> Lis( params object[] keys )
	{
		return TableManager.GetInstance().SelectList<WeaponTemplate>(keys);
	}


	public static Dictionary<string, WeaponTemplate> Dic()
	{
		return msData; 
	}


	public static WeaponTemplate Tem( params object[] keys )
	{
		return TableManager.GetInstance().SelectTemplate<WeaponTemplate>(keys);
	}
}
