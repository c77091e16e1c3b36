/*
 * Sets up the game's application object: Awake records the singleton, initialises GameManager,
 * wires 2D sound lookup and a Sound2D component, then starts the real-name verification flow. When
 * that flow ends with any result code other than -3, it moves on to StartAntiAddiction. The
 * channel ID decides isOversea, which picks the fingerprint list returned by fingerprintMD5.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class GameApplication : YHApplicationImp
{
	public static string StartupScene = "Gameplay";

	public GameApplication()
	{
	}
	
	[NonSerialized]
	private static GameApplication _instance;
	/// <summary>
	/// Calls Create only when Awake has not yet assigned _instance.
	/// </summary>
	public static GameApplication Instance
	{
		get
		{
			if (GameApplication._instance == null)
			{
				GameApplication.Create();
			}
			return GameApplication._instance;
		}
	}

	protected override void Awake ()
	{
		// Assigned before base.Awake, so any Instance read from here on finds this object rather
		// than calling Create.
		GameApplication._instance = this;
		base.Awake();
		// The tables and the save come up before anything reads GameManager.
		GameManager.Init();
		// Sound keys resolve through the key proxy; the Sound2D component recycles finished effects.
		SampleSound2D.OnKey2Audio = Sound2DKey2AudioProxy.OnKey2Audio;
		this.gameObject.AddComponent<Sound2D>();
		this.LaunchRealNameSystem();
	}

	private void LaunchRealNameSystem()
	{
		// The loading state is switched on before verification starts, and the callback below does
		// not switch it off.
		this.SetLoadingState(true);
		//启动实名认证系统
		string language = DeviceManager.GetInstance().GetLanguage();
		YHApplication.RealNameVerifiedDelegate realNameVerifyBlock = delegate(YHApplication.RealNameVerifiedModel model)
		{
			if (model.resultCode == -3)
			{
				//用户关闭界面
			}
			else
			{
				//认证流程结束
				//认证完成，即实名且不需弹出防沉迷，可以调起支付等需要实名认证的流程
				this.StartAntiAddiction();
			}
		};
		string realNameAppId = GameConfig.ChinaYYB;
		// The same GUID is both the username and, prefixed with "RealName", the sign passed to the
		// launch call.
		string realNameSign = "RealName" + GameDataManager.GetInstance().gameData.GUID;
		YHApplication.SetRealNameUsername(GameDataManager.GetInstance().gameData.GUID);
		YHApplication.LaunchRealNameSystem(realNameAppId, language, realNameSign, realNameVerifyBlock);
	}

	public bool isOversea
	{
		get
		{
			// True when no channel is set or the channel compares equal to "DEFAULT". CompareTo is
			// culture-sensitive, not ordinal.
			return String.IsNullOrEmpty(UIConfig.ChannelID) || UIConfig.ChannelID.CompareTo("DEFAULT")==0;                                                                                                                                                                               
		}
	}

	private void OnApplicationFocus(bool isFocus)
	{
	}

    public override string[] fingerprintMD5
    {
		get
		{
			// Each read builds a new array: two fingerprints for a channel build and three for an
			// overseas one, with the first entry in both.
			if(!this.isOversea)
			{
				return new string[]{
					"BA:D7:C4:CF:E2:77:27:E9:09:45:2C:77:07:B5:A2:37",//UploadKeystore（Myapp上传的签名）
					"11:79:62:DE:A7:65:97:1B:65:E6:6A:2C:BF:99:DE:59",//ChinaYYB
				};
			}
			else
			{
				return new string[]{
					"BA:D7:C4:CF:E2:77:27:E9:09:45:2C:77:07:B5:A2:37",//UploadKeystore（Myapp上传的签名）
					"38:2E:24:75:97:A1:61:87:01:8F:41:BF:B3:DE:3C:E3",//GPSBDefaultKeystore（只能用于国际服GooglePlay分包）
					"31:2E:03:85:F6:D1:A7:0A:57:A3:D9:85:C7:CA:3A:84",//GPSBAdjustKeystore（国际服包签名）
				};
			}
		}
    }
}
