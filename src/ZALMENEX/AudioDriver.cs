namespace ZALMENEX
{
	/// <summary>
	/// Plays effects by sound key through the game's SampleSound2D.
	/// </summary>
	public class AudioDriver
	{
		public static readonly AudioDriver Instance = new AudioDriver();

		public void PlayEffect(string key)
		{
			SampleSound2D.PlayEffect(key);
		}
	}
}
