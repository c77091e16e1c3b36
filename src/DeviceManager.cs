using UnityEngine;

/// <summary>
/// Facts about the device the game runs on.
/// </summary>
public class DeviceManager
{
	private static DeviceManager sInstance;

	public static DeviceManager GetInstance()
	{
		if (DeviceManager.sInstance == null)
		{
			DeviceManager.sInstance = new DeviceManager();
		}
		return DeviceManager.sInstance;
	}

	/// <summary>
	/// The device language as a short code: "zh" for Chinese, "en" otherwise.
	/// </summary>
	public string GetLanguage()
	{
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
			return "zh";
		default:
			return "en";
		}
	}
}
