/*
 * Maps each of five weapon sound keys to a clip resource name, passing its path through
 * LocalConstant.Use. OnKey2Audio also fills in playback settings, while OnKey2AudioNoParam returns
 * the name alone. Both list the same keys and paths, so a new sound has to be added to each.
 */
using ZALMENEX;

public class Sound2DKey2AudioProxy
{
	/// <summary>
	/// Every known key plays once at volume 1 with delay -1f; the keys differ only in their clip.
	/// </summary>
	public static void OnKey2Audio(string key , out string clipResName , out bool isLoop , out float delay , out float volume)
	{
		switch(key)
		{
			case Sound2DWeaponConfig.PLAY_WEAPON_BURST:
				clipResName = LocalConstant.Use ("micro/burst");
				isLoop      = false;
				delay       = -1f;
				volume      = 1f;
				break;
			case Sound2DWeaponConfig.PLAY_WEAPON_SINGLE:
				clipResName = LocalConstant.Use ("micro/single");
				isLoop      = false;
				delay       = -1f;
				volume      = 1f;
				break;
			case Sound2DWeaponConfig.PLAY_WEAPON_STORM:
				clipResName = LocalConstant.Use ("micro/storm");
				isLoop      = false;
				delay       = -1f;
				volume      = 1f;
				break;
			case Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST:
				clipResName = LocalConstant.Use ("micro/hardcore");
				isLoop      = false;
				delay       = -1f;
				volume      = 1f;
				break;
			case Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST_FIRE_WAR:
				clipResName = LocalConstant.Use ("micro/bumper");
				isLoop      = false;
				delay       = -1f;
				volume      = 1f;
				break;
			// An unknown key yields a null clip name and volume 0 instead of throwing.
			default:
				clipResName = null;
				isLoop      = false;
				delay       = -1f;
				volume      = 0f;
				break;
		}
	}

	public static void OnKey2AudioNoParam(string key , out string clipResName)
	{
		switch(key)
		{
		case Sound2DWeaponConfig.PLAY_WEAPON_BURST:
			clipResName = LocalConstant.Use ("micro/burst");
			break;
		case Sound2DWeaponConfig.PLAY_WEAPON_SINGLE:
			clipResName = LocalConstant.Use ("micro/single");
			break;
		case Sound2DWeaponConfig.PLAY_WEAPON_STORM:
			clipResName = LocalConstant.Use ("micro/storm");
			break;
		case Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST:
			clipResName = LocalConstant.Use ("micro/hardcore");
			break;
		case Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST_FIRE_WAR: 
			clipResName = LocalConstant.Use ("micro/bumper");
			break;
		// Gives the same null clip name for an unknown key as OnKey2Audio.
		default:
			clipResName = null;
			break;
		}
	}
}
