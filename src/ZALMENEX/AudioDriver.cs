namespace ZALMENEX
{
	/// <summary>
	/// Plays effects by sound key through the game's SampleSound2D.
	/// </summary>
	public class AudioDriver
	{
		private static AudioDriver sInstance;

		public static AudioDriver Instance
		{
			get
			{
				if (sInstance == null)
				{
					sInstance = new AudioDriver();
				}
				return sInstance;
			}
		}

		public void PlayEffect(string key)
		{
			SampleSound2D.PlayEffect(key);
		}
	}
}
