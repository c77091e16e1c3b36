using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tuning values for one bike; MotorcycleTemplate links these rows through attribute and
/// attributeList.
/// </summary>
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

	/// <summary>
	/// The mcf_ fields are floats, so their cells may hold fractions; the int fields above cannot.
	/// </summary>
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
	}

	protected static void Serialize()
	{
	}

	public static List<MotorcycleAttributeTemplate> Lis(params object[] keys)
	{
		return null;
	}

	public static Dictionary<string, MotorcycleAttributeTemplate> Dic()
	{
		return null;
	}

	public static MotorcycleAttributeTemplate Tem(params object[] keys)
	{
		return null;
	}
}
