/*
 * Holds the motorcycle attribute table: per-row numbers such as refValue, upgradeCoinCost,
 * feverDuration, maxHP and the mcf_ values, parsed from CSV text into a shared dictionary.
 * MotorcycleTemplate rows link to these rows, and ConfigManager loads this table just before that
 * one. Loading goes through SetSerializeCsv, then Serialize; reads go through Dic, Lis or Tem.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

public class MotorcycleAttributeTemplate
{
	protected static string sCSV;

	protected static Dictionary<string, MotorcycleAttributeTemplate> msData;

	protected static bool sInitialized;

	public string key;

	public int refValue;

	public int upgradeCoinCost;

	public float feverDuration;

	public int maxHP;

	public float mcf_max_motorTorque;

	public float mcf_max_rpm;

	public float mcf_accelerate_max_motorTorque;

	public float mcf_accelerate_max_rpm;

	public float mcf_accelerate_duration;

	public float mcf_accelerate_sprintForce;

	public float mcf_jump_sprintForce;

	public float mcf_bullet_time_velocity;

	public float mcf_idle_drive_rpm;

	public float mcf_max_brakeTorque;

	public float mcf_max_yaw_angle;

	public float mcf_yaw_sensitivity;

	public float mcf_horizontal_sensitivity;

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
				// Created on the first non-null text with an initial capacity of 105. Later loads
				// reuse and clear this same instance, so a dictionary a caller got earlier from
				// Dic is emptied and refilled in place.
				msData = new Dictionary<string, MotorcycleAttributeTemplate>(105);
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

	public static List<MotorcycleAttributeTemplate> Lis(params object[] keys)
	{
		return TableManager.GetInstance().SelectList<MotorcycleAttributeTemplate>(keys);
	}

	public static Dictionary<string, MotorcycleAttributeTemplate> Dic()
	{
		return msData;
	}

	public static MotorcycleAttributeTemplate Tem(params object[] keys)
	{
		return TableManager.GetInstance().SelectTemplate<MotorcycleAttributeTemplate>(keys);
	}
}
