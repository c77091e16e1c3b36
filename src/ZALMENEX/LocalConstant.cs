namespace ZALMENEX
{
	/// <summary>
	/// Resource paths of the assets the game ships with.
	/// </summary>
	public static class LocalConstant
	{
		const string SOUND_ROOT = "Sound/";

		/// <summary>
		/// The resource path of a clip, e.g. "micro/burst" gives "Sound/micro/burst".
		/// </summary>
		public static string Use(string path)
		{
			return SOUND_ROOT + path;
		}
	}
}
