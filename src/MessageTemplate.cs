/*
 * Holds the message table, where each row pairs a key with a StringTemplate text link;
 * ConfigManager loads the StringTemplate table first. SetSerializeCsv stores the text and parses
 * it, and rows are read back through Dic, Lis or Tem.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class MessageTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, MessageTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public StringTemplate text;

	public List<StringTemplate> textList;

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
				msData = new Dictionary<string, MessageTemplate>(105);
			}
			msData.Clear();

			CSVManager.DeserializeList(msData, sCSV, null);

			// Set only after DeserializeList returns, so if parsing throws, the next call with the
			// same text parses again.
			sInitialized = true;
		}
		else
		{
			return;
		}
	}

	public static List<MessageTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<MessageTemplate>(keys);
	}

	public static Dictionary<string, MessageTemplate> Dic()
	{
		return msData;
	}

	public static MessageTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<MessageTemplate>(keys);
	}
}
