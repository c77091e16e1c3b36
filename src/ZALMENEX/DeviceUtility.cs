using UnityEngine;

namespace ZALMENEX
{
	/// <summary>
	/// The device's features. Off-device there is no motor, so a vibration is a log line.
	/// </summary>
	public static class DeviceUtility
	{
		public static void Vibrate()
		{
			Debug.Log("DeviceUtility.Vibrate");
		}
	}
}
