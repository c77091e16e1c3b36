/*
 * An abstract Unity pop-up offers a shop item as a plain trial, as a trial paid for by a rewarded
 * ad, or to keep. Create instantiates a shared prefab and adds the concrete subclass to it. Awake
 * then finds each child node by a fixed name, caches its components and wires the four buttons.
 * Subclasses supply the attribute key, value, maximum, icon path and ad tag, which the shopData
 * setter reads to fill the title, icon, bar and tag box, while the state setter chooses the one
 * visible action button. Each button finishes in Completed, which reports acceptance to onCallback
 * and then closes the panel; the ad button does so only after a finished ad.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class TrialPanel : PopupPanel
{
	public enum State
	{
		trial,
		trialAds,
		get
	}

	private GameObject mTrialPanel;

	private Transform mTrialPanelTransform;

	private RectTransform mTrialPanel_RectTransform;

	private GameObject mbg;

	private Transform mbgTransform;

	private RectTransform mbg_RectTransform;

	private CanvasRenderer mbg_CanvasRenderer;

	private Image mbg_Image;

	private GameObject mframe;

	private Transform mframeTransform;

	private RectTransform mframe_RectTransform;

	private CanvasRenderer mframe_CanvasRenderer;

	private Image mframe_Image;

	private GameObject mtitle;

	private Transform mtitleTransform;

	private RectTransform mtitle_RectTransform;

	private CanvasRenderer mtitle_CanvasRenderer;

	private Text mtitle_Text;

	private GameObject mclose;

	private Transform mcloseTransform;

	private RectTransform mclose_RectTransform;

	private CanvasRenderer mclose_CanvasRenderer;

	private Image mclose_Image;

	private CustomButton mclose_CustomButton;

	private GameObject mtagBox;

	private Transform mtagBoxTransform;

	private RectTransform mtagBox_RectTransform;

	private GameObject mdisplayFrame;

	private Transform mdisplayFrameTransform;

	private RectTransform mdisplayFrame_RectTransform;

	private CanvasRenderer mdisplayFrame_CanvasRenderer;

	private Image mdisplayFrame_Image;

	private GameObject mlight;

	private Transform mlightTransform;

	private RectTransform mlight_RectTransform;

	private CanvasRenderer mlight_CanvasRenderer;

	private Image mlight_Image;

	private DOTweenAnimation mlight_DOTweenAnimation;

	private GameObject mdisplayIcon;

	private Transform mdisplayIconTransform;

	private RectTransform mdisplayIcon_RectTransform;

	private CanvasRenderer mdisplayIcon_CanvasRenderer;

	private Image mdisplayIcon_Image;

	private DOTweenAnimation mdisplayIcon_DOTweenAnimation;

	private GameObject mImage;

	private Transform mImageTransform;

	private RectTransform mImage_RectTransform;

	private CanvasRenderer mImage_CanvasRenderer;

	private Image mImage_Image;

	private GameObject mattributes;

	private Transform mattributesTransform;

	private RectTransform mattributes_RectTransform;

	private GameObject mattrFill;

	private Transform mattrFillTransform;

	private RectTransform mattrFill_RectTransform;

	private CanvasRenderer mattrFill_CanvasRenderer;

	private Image mattrFill_Image;

	private GameObject mattrName;

	private Transform mattrNameTransform;

	private RectTransform mattrName_RectTransform;

	private CanvasRenderer mattrName_CanvasRenderer;

	private Text mattrName_Text;

	private GameObject mattrValue;

	private Transform mattrValueTransform;

	private RectTransform mattrValue_RectTransform;

	private CanvasRenderer mattrValue_CanvasRenderer;

	private Text mattrValue_Text;

	private GameObject mincreaseTip1;

	private Transform mincreaseTip1Transform;

	private RectTransform mincreaseTip1_RectTransform;

	private CanvasRenderer mincreaseTip1_CanvasRenderer;

	private Image mincreaseTip1_Image;

	private GameObject mtrial;

	private Transform mtrialTransform;

	private RectTransform mtrial_RectTransform;

	private CanvasRenderer mtrial_CanvasRenderer;

	private Image mtrial_Image;

	private CustomButton mtrial_CustomButton;

	private GameObject mtrialAds;

	private Transform mtrialAdsTransform;

	private RectTransform mtrialAds_RectTransform;

	private CanvasRenderer mtrialAds_CanvasRenderer;

	private Image mtrialAds_Image;

	private CustomButton mtrialAds_CustomButton;

	private GameObject mget;

	private Transform mgetTransform;

	private RectTransform mget_RectTransform;

	private CanvasRenderer mget_CanvasRenderer;

	private Image mget_Image;

	private CustomButton mget_CustomButton;

	private ShopData mShopData;

	/// <summary>
	/// Starts as trial, the enum's first value. Awake pushes it through the state setter, so the
	/// trial button is the one shown even if state is never set.
	/// </summary>
	private TrialPanel.State mState;

	/// <summary>
	/// Gets true when the player accepts through trial, ad trial or get, and false when the close
	/// button is pressed. It may be null, and Completed checks for that.
	/// </summary>
	public Action<bool> onCallback;

	/// <summary>
	/// Built in Awake under the tagBox node. The shopData setter hands it the same data the panel
	/// shows.
	/// </summary>
	private ShopTagBox mShopTagBox;

	/// <summary>
	/// A text key, not display text. The shopData setter passes it to GameManager.GetText to get
	/// the attribute label.
	/// </summary>
	public abstract string attributeNameKey
	{
		get;
	}

	/// <summary>
	/// The divisor for the bar fill in the shopData setter. For example, a value of 30 with a
	/// maximum of 120 fills a quarter of the bar.
	/// </summary>
	public abstract float attributeMaxValue
	{
		get;
	}

	/// <summary>
	/// Read twice by the shopData setter: once as label text through ToString and once as the
	/// numerator of the bar fill.
	/// </summary>
	public abstract float attributeValue
	{
		get;
	}

	/// <summary>
	/// A Resources path, not a sprite. The shopData setter loads it each time it runs, so the icon
	/// comes from the subclass rather than from the ShopData.
	/// </summary>
	public abstract string displayIcon
	{
		get;
	}

	/// <summary>
	/// Read in Awake to tag the ad button, and again on each ad click. An override must already
	/// return its value while Awake runs, before the caller of Create gets the component back.
	/// </summary>
	public abstract GameManager.eAdsTag adsTag
	{
		get;
	}

	/// <summary>
	/// These read-only accessors expose the references cached in Awake. They stay null until Awake
	/// has run.
	/// </summary>
	public GameObject ccTrialPanel => this.mTrialPanel;

	public Transform ccTrialPanelTransform => this.mTrialPanelTransform;

	public RectTransform ccTrialPanel_RectTransform => this.mTrialPanel_RectTransform;

	public GameObject ccbg => this.mbg;

	public Transform ccbgTransform => this.mbgTransform;

	public RectTransform ccbg_RectTransform => this.mbg_RectTransform;

	public CanvasRenderer ccbg_CanvasRenderer => this.mbg_CanvasRenderer;

	public Image ccbg_Image => this.mbg_Image;

	public GameObject ccframe => this.mframe;

	public Transform ccframeTransform => this.mframeTransform;

	public RectTransform ccframe_RectTransform => this.mframe_RectTransform;

	public CanvasRenderer ccframe_CanvasRenderer => this.mframe_CanvasRenderer;

	public Image ccframe_Image => this.mframe_Image;

	public GameObject cctitle => this.mtitle;

	public Transform cctitleTransform => this.mtitleTransform;

	public RectTransform cctitle_RectTransform => this.mtitle_RectTransform;

	public CanvasRenderer cctitle_CanvasRenderer => this.mtitle_CanvasRenderer;

	public Text cctitle_Text => this.mtitle_Text;

	public GameObject ccclose => this.mclose;

	public Transform cccloseTransform => this.mcloseTransform;

	public RectTransform ccclose_RectTransform => this.mclose_RectTransform;

	public CanvasRenderer ccclose_CanvasRenderer => this.mclose_CanvasRenderer;

	public Image ccclose_Image => this.mclose_Image;

	public CustomButton ccclose_CustomButton => this.mclose_CustomButton;

	public GameObject cctagBox => this.mtagBox;

	public Transform cctagBoxTransform => this.mtagBoxTransform;

	public RectTransform cctagBox_RectTransform => this.mtagBox_RectTransform;

	public GameObject ccdisplayFrame => this.mdisplayFrame;

	public Transform ccdisplayFrameTransform => this.mdisplayFrameTransform;

	public RectTransform ccdisplayFrame_RectTransform => this.mdisplayFrame_RectTransform;

	public CanvasRenderer ccdisplayFrame_CanvasRenderer => this.mdisplayFrame_CanvasRenderer;

	public Image ccdisplayFrame_Image => this.mdisplayFrame_Image;

	public GameObject cclight => this.mlight;

	public Transform cclightTransform => this.mlightTransform;

	public RectTransform cclight_RectTransform => this.mlight_RectTransform;

	public CanvasRenderer cclight_CanvasRenderer => this.mlight_CanvasRenderer;

	public Image cclight_Image => this.mlight_Image;

	public DOTweenAnimation cclight_DOTweenAnimation => this.mlight_DOTweenAnimation;

	public GameObject ccdisplayIcon => this.mdisplayIcon;

	public Transform ccdisplayIconTransform => this.mdisplayIconTransform;

	public RectTransform ccdisplayIcon_RectTransform => this.mdisplayIcon_RectTransform;

	public CanvasRenderer ccdisplayIcon_CanvasRenderer => this.mdisplayIcon_CanvasRenderer;

	public Image ccdisplayIcon_Image => this.mdisplayIcon_Image;

	public DOTweenAnimation ccdisplayIcon_DOTweenAnimation => this.mdisplayIcon_DOTweenAnimation;

	public GameObject ccImage => this.mImage;

	public Transform ccImageTransform => this.mImageTransform;

	public RectTransform ccImage_RectTransform => this.mImage_RectTransform;

	public CanvasRenderer ccImage_CanvasRenderer => this.mImage_CanvasRenderer;

	public Image ccImage_Image => this.mImage_Image;

	public GameObject ccattributes => this.mattributes;

	public Transform ccattributesTransform => this.mattributesTransform;

	public RectTransform ccattributes_RectTransform => this.mattributes_RectTransform;

	public GameObject ccattrFill => this.mattrFill;

	public Transform ccattrFillTransform => this.mattrFillTransform;

	public RectTransform ccattrFill_RectTransform => this.mattrFill_RectTransform;

	public CanvasRenderer ccattrFill_CanvasRenderer => this.mattrFill_CanvasRenderer;

	public Image ccattrFill_Image => this.mattrFill_Image;

	public GameObject ccattrName => this.mattrName;

	public Transform ccattrNameTransform => this.mattrNameTransform;

	public RectTransform ccattrName_RectTransform => this.mattrName_RectTransform;

	public CanvasRenderer ccattrName_CanvasRenderer => this.mattrName_CanvasRenderer;

	public Text ccattrName_Text => this.mattrName_Text;

	public GameObject ccattrValue => this.mattrValue;

	public Transform ccattrValueTransform => this.mattrValueTransform;

	public RectTransform ccattrValue_RectTransform => this.mattrValue_RectTransform;

	public CanvasRenderer ccattrValue_CanvasRenderer => this.mattrValue_CanvasRenderer;

	public Text ccattrValue_Text => this.mattrValue_Text;

	public GameObject ccincreaseTip1 => this.mincreaseTip1;

	public Transform ccincreaseTip1Transform => this.mincreaseTip1Transform;

	public RectTransform ccincreaseTip1_RectTransform => this.mincreaseTip1_RectTransform;

	public CanvasRenderer ccincreaseTip1_CanvasRenderer => this.mincreaseTip1_CanvasRenderer;

	public Image ccincreaseTip1_Image => this.mincreaseTip1_Image;

	public GameObject cctrial => this.mtrial;

	public Transform cctrialTransform => this.mtrialTransform;

	public RectTransform cctrial_RectTransform => this.mtrial_RectTransform;

	public CanvasRenderer cctrial_CanvasRenderer => this.mtrial_CanvasRenderer;

	public Image cctrial_Image => this.mtrial_Image;

	public CustomButton cctrial_CustomButton => this.mtrial_CustomButton;

	public GameObject cctrialAds => this.mtrialAds;

	public Transform cctrialAdsTransform => this.mtrialAdsTransform;

	public RectTransform cctrialAds_RectTransform => this.mtrialAds_RectTransform;

	public CanvasRenderer cctrialAds_CanvasRenderer => this.mtrialAds_CanvasRenderer;

	public Image cctrialAds_Image => this.mtrialAds_Image;

	public CustomButton cctrialAds_CustomButton => this.mtrialAds_CustomButton;

	public GameObject ccget => this.mget;

	public Transform ccgetTransform => this.mgetTransform;

	public RectTransform ccget_RectTransform => this.mget_RectTransform;

	public CanvasRenderer ccget_CanvasRenderer => this.mget_CanvasRenderer;

	public Image ccget_Image => this.mget_Image;

	public CustomButton ccget_CustomButton => this.mget_CustomButton;

	/// <summary>
	/// Shows the item as the trial gives it: its MAX name and attribute, icon and tags.
	/// </summary>
	public ShopData shopData
	{
		get
		{
			return this.mShopData;
		}
		set
		{
			// The field is stored first, so OnClickGet later acts on the same item the panel
			// shows.
			this.mShopData = value;
			this.mShopTagBox.shopData = value;
			// The title shows the item's nameMax, not a plain name. A null value fails here, after
			// the field and the tag box have already taken it.
			this.mtitle_Text.text = value.nameMax;
			this.mdisplayIcon_Image.sprite = Resources.Load<Sprite>(this.displayIcon);
			this.mattrName_Text.text = GameManager.GetText(this.attributeNameKey);
			// The raw float is shown with its default formatting, so 12.5 appears as "12.5" and 30
			// as "30".
			this.mattrValue_Text.text = this.attributeValue.ToString();
			// Clamp01 keeps the fill between 0 and 1. A value of 150 against a maximum of 120
			// gives 1.25, which is cut to 1, a full bar; a negative value shows an empty bar.
			this.mattrFill_Image.fillAmount = Mathf.Clamp01(this.attributeValue / this.attributeMaxValue);
		}
	}

	/// <summary>
	/// Shows the one button of the offer.
	/// </summary>
	public State state
	{
		get
		{
			return this.mState;
		}
		set
		{
			// Only the chosen value matches, so at most one of the three buttons is active. A
			// value outside the enum hides all three.
			this.mState = value;
			this.mtrial.SetActive(value == State.trial);
			this.mtrialAds.SetActive(value == State.trialAds);
			this.mget.SetActive(value == State.get);
		}
	}

	protected TrialPanel()
	{
	}

	/// <summary>
	/// The prefab carries no TrialPanel component; T is added here. For a Unity object that is
	/// active, Awake runs inside AddComponent. All lookups and button wiring are then done before
	/// the caller sets shopData or state on the returned component.
	/// </summary>
	public static T Create<T>(Transform parent) where T : TrialPanel
	{
		// Each call loads the prefab from Resources and instantiates a new copy under parent.
		GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/TrialPanel"), parent);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Hands the base class the inner TrialPanel node, not the root object the component sits on.
	/// The array is built anew on each read, and it holds a usable transform only after Awake has
	/// set the field.
	/// </summary>
	protected override Transform[] popupTransforms
	{
		get
		{
			return new Transform[] { this.mTrialPanelTransform };
		}
	}

	/// <summary>
	/// Every lookup depends on the prefab's exact child names and nesting. Transform.Find returns
	/// null for a missing child, and the following .gameObject access then throws, stopping the
	/// rest of Awake.
	/// </summary>
	protected override void Awake()
	{
		// The root of everything found below is the child named TrialPanel, not this object's own
		// transform.
		mTrialPanelTransform = transform.Find("TrialPanel");
		mTrialPanel = mTrialPanelTransform.gameObject;
		mTrialPanel_RectTransform = mTrialPanel.GetComponent<RectTransform>();

		mbgTransform = mTrialPanelTransform.Find("bg");
		mbg = mbgTransform.gameObject;
		mbg_RectTransform = mbg.GetComponent<RectTransform>();
		mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
		mbg_Image = mbg.GetComponent<Image>();

		mframeTransform = mTrialPanelTransform.Find("frame");
		mframe = mframeTransform.gameObject;
		mframe_RectTransform = mframe.GetComponent<RectTransform>();
		mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
		mframe_Image = mframe.GetComponent<Image>();

		mtitleTransform = mTrialPanelTransform.Find("title");
		mtitle = mtitleTransform.gameObject;
		mtitle_RectTransform = mtitle.GetComponent<RectTransform>();
		mtitle_CanvasRenderer = mtitle.GetComponent<CanvasRenderer>();
		mtitle_Text = mtitle.GetComponent<Text>();

		mcloseTransform = mTrialPanelTransform.Find("close");
		mclose = mcloseTransform.gameObject;
		mclose_RectTransform = mclose.GetComponent<RectTransform>();
		mclose_CanvasRenderer = mclose.GetComponent<CanvasRenderer>();
		mclose_Image = mclose.GetComponent<Image>();
		mclose_CustomButton = mclose.GetComponent<CustomButton>();

		mtagBoxTransform = mTrialPanelTransform.Find("tagBox");
		mtagBox = mtagBoxTransform.gameObject;
		mtagBox_RectTransform = mtagBox.GetComponent<RectTransform>();

		mdisplayFrameTransform = mTrialPanelTransform.Find("displayFrame");
		mdisplayFrame = mdisplayFrameTransform.gameObject;
		mdisplayFrame_RectTransform = mdisplayFrame.GetComponent<RectTransform>();
		mdisplayFrame_CanvasRenderer = mdisplayFrame.GetComponent<CanvasRenderer>();
		mdisplayFrame_Image = mdisplayFrame.GetComponent<Image>();

		// The light, displayIcon and Image nodes are searched under displayFrame, not under the
		// panel root.
		mlightTransform = mdisplayFrameTransform.Find("light");
		mlight = mlightTransform.gameObject;
		mlight_RectTransform = mlight.GetComponent<RectTransform>();
		mlight_CanvasRenderer = mlight.GetComponent<CanvasRenderer>();
		mlight_Image = mlight.GetComponent<Image>();
		mlight_DOTweenAnimation = mlight.GetComponent<DOTweenAnimation>();

		mdisplayIconTransform = mdisplayFrameTransform.Find("displayIcon");
		mdisplayIcon = mdisplayIconTransform.gameObject;
		mdisplayIcon_RectTransform = mdisplayIcon.GetComponent<RectTransform>();
		mdisplayIcon_CanvasRenderer = mdisplayIcon.GetComponent<CanvasRenderer>();
		mdisplayIcon_Image = mdisplayIcon.GetComponent<Image>();
		mdisplayIcon_DOTweenAnimation = mdisplayIcon.GetComponent<DOTweenAnimation>();

		mImageTransform = mdisplayFrameTransform.Find("Image");
		mImage = mImageTransform.gameObject;
		mImage_RectTransform = mImage.GetComponent<RectTransform>();
		mImage_CanvasRenderer = mImage.GetComponent<CanvasRenderer>();
		mImage_Image = mImage.GetComponent<Image>();

		mattributesTransform = mTrialPanelTransform.Find("attributes");
		mattributes = mattributesTransform.gameObject;
		mattributes_RectTransform = mattributes.GetComponent<RectTransform>();

		// The attrFill, attrName and attrValue nodes are searched under attributes. The shopData
		// setter writes to all three.
		mattrFillTransform = mattributesTransform.Find("attrFill");
		mattrFill = mattrFillTransform.gameObject;
		mattrFill_RectTransform = mattrFill.GetComponent<RectTransform>();
		mattrFill_CanvasRenderer = mattrFill.GetComponent<CanvasRenderer>();
		mattrFill_Image = mattrFill.GetComponent<Image>();

		mattrNameTransform = mattributesTransform.Find("attrName");
		mattrName = mattrNameTransform.gameObject;
		mattrName_RectTransform = mattrName.GetComponent<RectTransform>();
		mattrName_CanvasRenderer = mattrName.GetComponent<CanvasRenderer>();
		mattrName_Text = mattrName.GetComponent<Text>();

		mattrValueTransform = mattributesTransform.Find("attrValue");
		mattrValue = mattrValueTransform.gameObject;
		mattrValue_RectTransform = mattrValue.GetComponent<RectTransform>();
		mattrValue_CanvasRenderer = mattrValue.GetComponent<CanvasRenderer>();
		mattrValue_Text = mattrValue.GetComponent<Text>();

		mincreaseTip1Transform = mTrialPanelTransform.Find("increaseTip1");
		mincreaseTip1 = mincreaseTip1Transform.gameObject;
		mincreaseTip1_RectTransform = mincreaseTip1.GetComponent<RectTransform>();
		mincreaseTip1_CanvasRenderer = mincreaseTip1.GetComponent<CanvasRenderer>();
		mincreaseTip1_Image = mincreaseTip1.GetComponent<Image>();

		mtrialTransform = mTrialPanelTransform.Find("trial");
		mtrial = mtrialTransform.gameObject;
		mtrial_RectTransform = mtrial.GetComponent<RectTransform>();
		mtrial_CanvasRenderer = mtrial.GetComponent<CanvasRenderer>();
		mtrial_Image = mtrial.GetComponent<Image>();
		mtrial_CustomButton = mtrial.GetComponent<CustomButton>();

		mtrialAdsTransform = mTrialPanelTransform.Find("trialAds");
		mtrialAds = mtrialAdsTransform.gameObject;
		mtrialAds_RectTransform = mtrialAds.GetComponent<RectTransform>();
		mtrialAds_CanvasRenderer = mtrialAds.GetComponent<CanvasRenderer>();
		mtrialAds_Image = mtrialAds.GetComponent<Image>();
		mtrialAds_CustomButton = mtrialAds.GetComponent<CustomButton>();

		mgetTransform = mTrialPanelTransform.Find("get");
		mget = mgetTransform.gameObject;
		mget_RectTransform = mget.GetComponent<RectTransform>();
		mget_CanvasRenderer = mget.GetComponent<CanvasRenderer>();
		mget_Image = mget.GetComponent<Image>();
		mget_CustomButton = mget.GetComponent<CustomButton>();

		// Runs only after tagBoxTransform is found, because the tag box is created as a child of
		// that node.
		this.mShopTagBox = ShopTagBox.Create(this.mtagBoxTransform);
		// The handlers are assigned, not added, so any earlier onClick handler on these buttons is
		// replaced.
		this.mclose_CustomButton.onClick = this.OnClickClose;
		this.mtrial_CustomButton.onClick = this.OnClickTrial;
		this.mtrialAds_CustomButton.onClick = this.OnClickAdsTrial;
		this.mget_CustomButton.onClick = this.OnClickGet;
		// The ad button gets the subclass's tag once here. OnClickAdsTrial reads adsTag again when
		// the ad is played.
		this.mtrialAds_CustomButton.SetAdsTag(this.adsTag);
		// Sends the stored state back through the setter, so button visibility matches mState
		// before anyone sets state from outside.
		this.state = this.mState;
		// Runs last, once every field has been filled, including the transform that
		// popupTransforms returns.
		base.Awake();
	}

	/// <summary>
	/// isClose is inverted before it reaches the callback. The close button reports false, and
	/// trial, ad trial and get report true.
	/// </summary>
	private void Completed(bool isClose)
	{
		if (this.onCallback != null)
		{
			// The callback runs before Close. A listener therefore still sees the panel, with its
			// shopData and state, as it was when the button was pressed.
			this.onCallback(!isClose);
		}
		this.Close();
	}

	private void OnClickClose()
	{
		// Closing counts as declining the offer, so listeners get false.
		this.Completed(true);
	}

	/// <summary>
	/// The item is the player's to keep.
	/// </summary>
	private void OnClickGet()
	{
		// Calls Get on the shown item with the string "trial" before reporting acceptance. If Get
		// throws, Completed does not run and the panel stays open.
		this.mShopData.Get("trial");
		this.Completed(false);
	}

	/// <summary>
	/// Grants nothing itself. It only reports acceptance, leaving whatever the trial gives to the
	/// onCallback listener.
	/// </summary>
	private void OnClickTrial()
	{
		this.Completed(false);
	}

	/// <summary>
	/// The trial is given for a finished ad; a refused or unfinished ad leaves the pop-up open.
	/// </summary>
	private void OnClickAdsTrial()
	{
		// The result arrives through the lambda, which holds this panel. A false result does
		// nothing, so the player may press the ad button again.
		GameManager.PlayRewardsVideoAds(this.adsTag, success =>
		{
			if (success)
			{
				this.Completed(false);
			}
		});
	}
}
