/*
 * Shows a popup where the player types a redeem code and, for a code listed in the
 * Config/RedeemCodes resource that has not been used on this device, opens a gem or coin reward.
 * Create builds the panel from a prefab. Awake then caches the child UI objects, hooks up the two
 * buttons and loads the code table into mRedeemCodes. OnClickConfirm looks up the trimmed input in
 * that table, then checks and sets the code's used flag. That flag lives in PlayerPrefs under one
 * key per code, so it survives restarts and every instance of the popup shares it.
 */
using UnityEngine;
using UnityEngine.UI;
using EventSystem;
using System.Collections.Generic;
using GameProtocol;
public class RedeemBox : PopupPanel
{
	/// <summary>
	/// One entry of the code table: code is both the dictionary key and the suffix of its
	/// PlayerPrefs key, isGem picks gem over coin, and count is the reward amount.
	/// </summary>
	private class RedeemCode
	{
		public string code;

		public bool isGem;

		public int count;

		/// <summary>
		/// Reads and writes PlayerPrefs directly instead of a cached field, so every access goes to
		/// storage.
		/// </summary>
		public bool getted
		{
			get
			{
				// A stored 1 means not yet used and a stored 0 means used; a missing key reads as
				// used.
				if (PlayerPrefs.HasKey("REDEEM_CODE_" + code))
				{
					return PlayerPrefs.GetInt("REDEEM_CODE_" + code) == 0;
				}
				else
				{
					return true;
				}
			}
			set
			{
				// The write is inverted to match the getter: true stores 0 and false stores 1.
				// Save follows at once, so a used mark is written out before the reward box opens.
				PlayerPrefs.SetInt("REDEEM_CODE_" + code, (!value) ? 1 : 0);
				PlayerPrefs.Save();
			}
		}
	}

	/// <summary>
	/// References that Awake caches from the prefab hierarchy; the cc properties below return them
	/// read-only, so they are null until Awake has run.
	/// </summary>
	private UnityEngine.GameObject mRedeemBox;

	private Transform mRedeemBoxTransform;

	private RectTransform mRedeemBox_RectTransform;

	private UnityEngine.GameObject mbg;

	private Transform mbgTransform;

	private RectTransform mbg_RectTransform;

	private CanvasRenderer mbg_CanvasRenderer;

	private Image mbg_Image;

	private UnityEngine.GameObject mframe;

	private Transform mframeTransform;

	private RectTransform mframe_RectTransform;

	private CanvasRenderer mframe_CanvasRenderer;

	private Image mframe_Image;

	private UnityEngine.GameObject mInputField;

	private Transform mInputFieldTransform;

	private RectTransform mInputField_RectTransform;

	private CanvasRenderer mInputField_CanvasRenderer;

	private Image mInputField_Image;

	private InputField mInputField_InputField;

	private UnityEngine.GameObject mPlaceholder;

	private Transform mPlaceholderTransform;

	private RectTransform mPlaceholder_RectTransform;

	private CanvasRenderer mPlaceholder_CanvasRenderer;

	private Text mPlaceholder_Text;

	private UnityEngine.GameObject mText;

	private Transform mTextTransform;

	private RectTransform mText_RectTransform;

	private CanvasRenderer mText_CanvasRenderer;

	private Text mText_Text;

	private UnityEngine.GameObject mconfirm;

	private Transform mconfirmTransform;

	private RectTransform mconfirm_RectTransform;

	private CanvasRenderer mconfirm_CanvasRenderer;

	private Image mconfirm_Image;

	private CustomButton mconfirm_CustomButton;

	private UnityEngine.GameObject mcancel;

	private Transform mcancelTransform;

	private RectTransform mcancel_RectTransform;

	private CanvasRenderer mcancel_CanvasRenderer;

	private Image mcancel_Image;

	private CustomButton mcancel_CustomButton;

	/// <summary>
	/// Keyed by each code exactly as written in the JSON, using the default case-sensitive ordinal
	/// comparer, so the input "abc" does not match a stored "ABC".
	/// </summary>
	private Dictionary<string, RedeemCode> mRedeemCodes;

	public UnityEngine.GameObject ccRedeemBox
	{
		get
		{
			return mRedeemBox;
		}
	}

	public Transform ccRedeemBoxTransform
	{
		get
		{
			return mRedeemBoxTransform;
		}
	}

	public RectTransform ccRedeemBox_RectTransform
	{
		get
		{
			return mRedeemBox_RectTransform;
		}
	}

	public UnityEngine.GameObject ccbg
	{
		get
		{
			return mbg;
		}
	}

	public Transform ccbgTransform
	{
		get
		{
			return mbgTransform;
		}
	}

	public RectTransform ccbg_RectTransform
	{
		get
		{
			return mbg_RectTransform;
		}
	}

	public CanvasRenderer ccbg_CanvasRenderer
	{
		get
		{
			return mbg_CanvasRenderer;
		}
	}

	public Image ccbg_Image
	{
		get
		{
			return mbg_Image;
		}
	}

	public UnityEngine.GameObject ccframe
	{
		get
		{
			return mframe;
		}
	}

	public Transform ccframeTransform
	{
		get
		{
			return mframeTransform;
		}
	}

	public RectTransform ccframe_RectTransform
	{
		get
		{
			return mframe_RectTransform;
		}
	}

	public CanvasRenderer ccframe_CanvasRenderer
	{
		get
		{
			return mframe_CanvasRenderer;
		}
	}

	public Image ccframe_Image
	{
		get
		{
			return mframe_Image;
		}
	}

	public UnityEngine.GameObject ccInputField
	{
		get
		{
			return mInputField;
		}
	}

	public Transform ccInputFieldTransform
	{
		get
		{
			return mInputFieldTransform;
		}
	}

	public RectTransform ccInputField_RectTransform
	{
		get
		{
			return mInputField_RectTransform;
		}
	}

	public CanvasRenderer ccInputField_CanvasRenderer
	{
		get
		{
			return mInputField_CanvasRenderer;
		}
	}

	public Image ccInputField_Image
	{
		get
		{
			return mInputField_Image;
		}
	}

	public InputField ccInputField_InputField
	{
		get
		{
			return mInputField_InputField;
		}
	}

	public UnityEngine.GameObject ccPlaceholder
	{
		get
		{
			return mPlaceholder;
		}
	}

	public Transform ccPlaceholderTransform
	{
		get
		{
			return mPlaceholderTransform;
		}
	}

	public RectTransform ccPlaceholder_RectTransform
	{
		get
		{
			return mPlaceholder_RectTransform;
		}
	}

	public CanvasRenderer ccPlaceholder_CanvasRenderer
	{
		get
		{
			return mPlaceholder_CanvasRenderer;
		}
	}

	public Text ccPlaceholder_Text
	{
		get
		{
			return mPlaceholder_Text;
		}
	}

	public UnityEngine.GameObject ccText
	{
		get
		{
			return mText;
		}
	}

	public Transform ccTextTransform
	{
		get
		{
			return mTextTransform;
		}
	}

	public RectTransform ccText_RectTransform
	{
		get
		{
			return mText_RectTransform;
		}
	}

	public CanvasRenderer ccText_CanvasRenderer
	{
		get
		{
			return mText_CanvasRenderer;
		}
	}

	public Text ccText_Text
	{
		get
		{
			return mText_Text;
		}
	}

	public UnityEngine.GameObject ccconfirm
	{
		get
		{
			return mconfirm;
		}
	}

	public Transform ccconfirmTransform
	{
		get
		{
			return mconfirmTransform;
		}
	}

	public RectTransform ccconfirm_RectTransform
	{
		get
		{
			return mconfirm_RectTransform;
		}
	}

	public CanvasRenderer ccconfirm_CanvasRenderer
	{
		get
		{
			return mconfirm_CanvasRenderer;
		}
	}

	public Image ccconfirm_Image
	{
		get
		{
			return mconfirm_Image;
		}
	}

	public CustomButton ccconfirm_CustomButton
	{
		get
		{
			return mconfirm_CustomButton;
		}
	}

	public UnityEngine.GameObject cccancel
	{
		get
		{
			return mcancel;
		}
	}

	public Transform cccancelTransform
	{
		get
		{
			return mcancelTransform;
		}
	}

	public RectTransform cccancel_RectTransform
	{
		get
		{
			return mcancel_RectTransform;
		}
	}

	public CanvasRenderer cccancel_CanvasRenderer
	{
		get
		{
			return mcancel_CanvasRenderer;
		}
	}

	public Image cccancel_Image
	{
		get
		{
			return mcancel_Image;
		}
	}

	public CustomButton cccancel_CustomButton
	{
		get
		{
			return mcancel_CustomButton;
		}
	}

	/// <summary>
	/// Player level gate: level 1 gives false, and level 2 or above gives true.
	/// </summary>
	public static bool canRedeem
	{
		get
		{
			return PlayerData.singleton.Level >= 2;
		}
	}

	public static void Create()
	{
		// The prefab comes from prefab/popup/RedeemBox, and the loader is recycled only after
		// PopupPanel.Create has received the prefab.
		StockLoader stockLoader = StockLoader.Load();
		GameObject prefab = stockLoader.GetRes("prefab/popup/", "RedeemBox").GameObject();
		PopupPanel.Create<RedeemBox>(prefab);
		stockLoader.Recycle();
	}

	/// <summary>
	/// Binds the view, wires the buttons and reads the codes from Config/RedeemCodes.json
	/// ([{ "code", "isGem", "count" }]). A code seen for the first time is stored as not used.
	/// </summary>
	protected override void Awake()
	{
		// Transform.Find returns null for a missing child, so a prefab lacking any of these names
		// makes the following .gameObject access throw. Placeholder and Text are looked up under
		// InputField; the rest sit directly under RedeemBox.
		mRedeemBoxTransform = transform.Find("RedeemBox");
		mRedeemBox = mRedeemBoxTransform.gameObject;
		mRedeemBox_RectTransform = mRedeemBox.GetComponent<RectTransform>();

		mbgTransform = mRedeemBoxTransform.Find("bg");
		mbg = mbgTransform.gameObject;
		mbg_RectTransform = mbg.GetComponent<RectTransform>();
		mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
		mbg_Image = mbg.GetComponent<Image>();

		mframeTransform = mRedeemBoxTransform.Find("frame");
		mframe = mframeTransform.gameObject;
		mframe_RectTransform = mframe.GetComponent<RectTransform>();
		mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
		mframe_Image = mframe.GetComponent<Image>();

		mInputFieldTransform = mRedeemBoxTransform.Find("InputField");
		mInputField = mInputFieldTransform.gameObject;
		mInputField_RectTransform = mInputField.GetComponent<RectTransform>();
		mInputField_CanvasRenderer = mInputField.GetComponent<CanvasRenderer>();
		mInputField_Image = mInputField.GetComponent<Image>();
		mInputField_InputField = mInputField.GetComponent<InputField>();

		mPlaceholderTransform = mInputFieldTransform.Find("Placeholder");
		mPlaceholder = mPlaceholderTransform.gameObject;
		mPlaceholder_RectTransform = mPlaceholder.GetComponent<RectTransform>();
		mPlaceholder_CanvasRenderer = mPlaceholder.GetComponent<CanvasRenderer>();
		mPlaceholder_Text = mPlaceholder.GetComponent<Text>();

		mTextTransform = mInputFieldTransform.Find("Text");
		mText = mTextTransform.gameObject;
		mText_RectTransform = mText.GetComponent<RectTransform>();
		mText_CanvasRenderer = mText.GetComponent<CanvasRenderer>();
		mText_Text = mText.GetComponent<Text>();

		mconfirmTransform = mRedeemBoxTransform.Find("confirm");
		mconfirm = mconfirmTransform.gameObject;
		mconfirm_RectTransform = mconfirm.GetComponent<RectTransform>();
		mconfirm_CanvasRenderer = mconfirm.GetComponent<CanvasRenderer>();
		mconfirm_Image = mconfirm.GetComponent<Image>();
		mconfirm_CustomButton = mconfirm.GetComponent<CustomButton>();
		// Handlers are attached with +=, so each Awake call adds one more subscription to each
		// button.
		mconfirm_CustomButton.onClick += OnClickConfirm;

		mcancelTransform = mRedeemBoxTransform.Find("cancel");
		mcancel = mcancelTransform.gameObject;
		mcancel_RectTransform = mcancel.GetComponent<RectTransform>();
		mcancel_CanvasRenderer = mcancel.GetComponent<CanvasRenderer>();
		mcancel_Image = mcancel.GetComponent<Image>();
		mcancel_CustomButton = mcancel.GetComponent<CustomButton>();
		mcancel_CustomButton.onClick += OnClickCancel;

		// A duplicate code in the JSON replaces the earlier row, so only the last reward for it is
		// kept. The fields are cast straight from JsonData, so code must be a JSON string, isGem a
		// boolean and count an integer.
		mRedeemCodes = new Dictionary<string, RedeemCode>();
		foreach (LitJson.JsonData row in LitJson.JsonMapper.ToObject(Resources.Load<TextAsset>("Config/RedeemCodes").text))
		{
			RedeemCode redeemCode = new RedeemCode();
			redeemCode.code = (string)row["code"];
			redeemCode.isGem = (bool)row["isGem"];
			redeemCode.count = (int)row["count"];
			// Only codes with no stored key are written, so a code already marked used keeps that
			// state across launches. After this loop every listed code has a key.
			if (!PlayerPrefs.HasKey("REDEEM_CODE_" + redeemCode.code))
			{
				redeemCode.getted = false;
			}
			mRedeemCodes[redeemCode.code] = redeemCode;
		}

		// Called last, so every field is set by the time it runs, including the
		// mRedeemBoxTransform that popupTransforms returns.
		base.Awake();
	}

	/// <summary>
	/// An empty or unknown code, or one already used, gets a message. A good one is marked used and
	/// its reward box opens in place of this popup.
	/// </summary>
	private void OnClickConfirm()
	{
		RedeemCode redeemCode;
		// Only surrounding whitespace is removed: "  XY12 " finds "XY12", but case and inner
		// spaces must match exactly.
		if (!mRedeemCodes.TryGetValue(mInputField_InputField.text.Trim(), out redeemCode))
		{
			MessageBox.Create(GameManager.GetText("message_redeem_invalid"));
			return;
		}
		if (redeemCode.getted)
		{
			MessageBox.Create(GameManager.GetText("message_redeem_used"));
			return;
		}
		// The code is marked used and saved before the reward opens, so the flag is already stored
		// if anything after this step fails, and a second confirm with the same code shows the
		// used message.
		redeemCode.getted = true;
		// isGem true gives a gem reward of count and false gives a coin reward; for example, a row
		// with isGem false and count 500 opens a 500 coin box.
		RewardBox.Create(redeemCode.isGem ? RewardBox.RewardType.gem : RewardBox.RewardType.coin, redeemCode.count);
		Close();
	}

	protected override Transform[] popupTransforms
	{
		get
		{
			// Builds a new one-element array on each read. It holds the RedeemBox child transform,
			// not this component's own transform.
			return new Transform[] { mRedeemBoxTransform };
		}
	}

	/// <summary>
	/// Closes the popup without changing any code's flag.
	/// </summary>
	private void OnClickCancel()
	{
		Close();
	}
}
