using UnityEngine;

/// <summary>
/// The one persistent application object: it lives across scene loads and brings up the platform
/// (YHApplication.Instance) when it wakes.
/// </summary>
public class YHApplicationImp : MonoBehaviour
{
	/// <summary>
	/// True while a platform flow (the real-name check) holds the app in its loading state.
	/// </summary>
	public bool loading { get; private set; }

	public static void Create()
	{
		GameObject go = new GameObject("GameApplication");
		Object.DontDestroyOnLoad(go);
		go.AddComponent<GameApplication>();
	}

	protected virtual void Awake()
	{
		Debug.Log("[YHApplicationImp] platform: " + YHApplication.Instance.GetType().Name);
	}

	public void SetLoadingState(bool loading)
	{
		this.loading = loading;
		Debug.Log("[YHApplicationImp] loading state: " + loading);
		if (loading)
		{
			WaittingDialog.Show();
		}
		else
		{
			WaittingDialog.Hide();
		}
	}

	/// <summary>
	/// Runs once the real-name flow has finished: the platform's anti-addiction service takes over
	/// and the loading state ends.
	/// </summary>
	public void StartAntiAddiction()
	{
		YHApplication.Instance.RegisterAntiAddictionService();
		this.SetLoadingState(false);
	}

	/// <summary>
	/// The MD5 fingerprints of the signing certificates the app accepts. Checking them is the
	/// device platform's business; off-device nothing reads them.
	/// </summary>
	public virtual string[] fingerprintMD5
	{
		get
		{
			return new string[0];
		}
	}
}
