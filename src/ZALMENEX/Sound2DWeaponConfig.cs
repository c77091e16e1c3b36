namespace ZALMENEX
{
	/// <summary>
	/// The sound keys of the weapons' shots, resolved by Sound2DKey2AudioProxy.
	/// </summary>
	public static class Sound2DWeaponConfig
	{
		public const string PLAY_WEAPON_BURST = "weapon_burst";
		public const string PLAY_WEAPON_SINGLE = "weapon_single";
		public const string PLAY_WEAPON_STORM = "weapon_storm";
		public const string PLAY_WEAPON_TRIPLE_BURST = "weapon_triple_burst";
		public const string PLAY_WEAPON_TRIPLE_BURST_FIRE_WAR = "weapon_triple_burst_fire_war";
	}
}
