using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for every trial pop-up. Subclasses supply the stat name key, the stat's value and maximum,
/// the icon and the ad tag, and this class holds the shared layout. Being abstract, it cannot be
/// placed as a bare TrialPanel; a concrete subclass is required.
/// </summary>
public abstract class TrialPanel : PopupPanel
{
	/// <summary>
	/// The three ways the pop-up can offer the item. They line up with the trial, trialAds and get
	/// buttons declared below.
	/// </summary>
	public enum State
	{
		trial,
		trialAds,
		get
	}

	/// <summary>
	/// Fields come in groups, one group per child element: its GameObject, Transform and
	/// RectTransform, then whichever renderer, text, button or tween components that element
	/// carries.
	/// </summary>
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

	private TrialPanel.State mState;

	/// <summary>
	/// This is a public field, not an event, so any caller can overwrite it. Assigning with = drops
	/// every handler added earlier, and it stays null until someone assigns it.
	/// </summary>
	public Action<bool> onCallback;

	private ShopTagBox mShopTagBox;

	/// <summary>
	/// Subclasses return the key for the stat bar's label, not the label text itself.
	/// </summary>
	public abstract string attributeNameKey
	{
		get;
	}

	/// <summary>
	/// This is the upper end of the one stat bar. attributeValue is read against this value, so a
	/// subclass should keep the two on the same scale.
	/// </summary>
	public abstract float attributeMaxValue
	{
		get;
	}

	public abstract float attributeValue
	{
		get;
	}

	public abstract string displayIcon
	{
		get;
	}

	/// <summary>
	/// The ad tag is decided per subclass, so each kind of trial item can be reported under its own
	/// tag when the ad-unlocked trial is used.
	/// </summary>
	public abstract GameManager.eAdsTag adsTag
	{
		get;
	}

	public GameObject ccTrialPanel => null;

	public Transform ccTrialPanelTransform => null;

	public RectTransform ccTrialPanel_RectTransform => null;

	public GameObject ccbg => null;

	public Transform ccbgTransform => null;

	public RectTransform ccbg_RectTransform => null;

	public CanvasRenderer ccbg_CanvasRenderer => null;

	public Image ccbg_Image => null;

	public GameObject ccframe => null;

	public Transform ccframeTransform => null;

	public RectTransform ccframe_RectTransform => null;

	public CanvasRenderer ccframe_CanvasRenderer => null;

	public Image ccframe_Image => null;

	public GameObject cctitle => null;

	public Transform cctitleTransform => null;

	public RectTransform cctitle_RectTransform => null;

	public CanvasRenderer cctitle_CanvasRenderer => null;

	public Text cctitle_Text => null;

	public GameObject ccclose => null;

	public Transform cccloseTransform => null;

	public RectTransform ccclose_RectTransform => null;

	public CanvasRenderer ccclose_CanvasRenderer => null;

	public Image ccclose_Image => null;

	public CustomButton ccclose_CustomButton => null;

	public GameObject cctagBox => null;

	public Transform cctagBoxTransform => null;

	public RectTransform cctagBox_RectTransform => null;

	public GameObject ccdisplayFrame => null;

	public Transform ccdisplayFrameTransform => null;

	public RectTransform ccdisplayFrame_RectTransform => null;

	public CanvasRenderer ccdisplayFrame_CanvasRenderer => null;

	public Image ccdisplayFrame_Image => null;

	public GameObject cclight => null;

	public Transform cclightTransform => null;

	public RectTransform cclight_RectTransform => null;

	public CanvasRenderer cclight_CanvasRenderer => null;

	public Image cclight_Image => null;

	public DOTweenAnimation cclight_DOTweenAnimation => null;

	public GameObject ccdisplayIcon => null;

	public Transform ccdisplayIconTransform => null;

	public RectTransform ccdisplayIcon_RectTransform => null;

	public CanvasRenderer ccdisplayIcon_CanvasRenderer => null;

	public Image ccdisplayIcon_Image => null;

	public DOTweenAnimation ccdisplayIcon_DOTweenAnimation => null;

	public GameObject ccImage => null;

	public Transform ccImageTransform => null;

	public RectTransform ccImage_RectTransform => null;

	public CanvasRenderer ccImage_CanvasRenderer => null;

	public Image ccImage_Image => null;

	public GameObject ccattributes => null;

	public Transform ccattributesTransform => null;

	public RectTransform ccattributes_RectTransform => null;

	public GameObject ccattrFill => null;

	public Transform ccattrFillTransform => null;

	public RectTransform ccattrFill_RectTransform => null;

	public CanvasRenderer ccattrFill_CanvasRenderer => null;

	public Image ccattrFill_Image => null;

	public GameObject ccattrName => null;

	public Transform ccattrNameTransform => null;

	public RectTransform ccattrName_RectTransform => null;

	public CanvasRenderer ccattrName_CanvasRenderer => null;

	public Text ccattrName_Text => null;

	public GameObject ccattrValue => null;

	public Transform ccattrValueTransform => null;

	public RectTransform ccattrValue_RectTransform => null;

	public CanvasRenderer ccattrValue_CanvasRenderer => null;

	public Text ccattrValue_Text => null;

	public GameObject ccincreaseTip1 => null;

	public Transform ccincreaseTip1Transform => null;

	public RectTransform ccincreaseTip1_RectTransform => null;

	public CanvasRenderer ccincreaseTip1_CanvasRenderer => null;

	public Image ccincreaseTip1_Image => null;

	public GameObject cctrial => null;

	public Transform cctrialTransform => null;

	public RectTransform cctrial_RectTransform => null;

	public CanvasRenderer cctrial_CanvasRenderer => null;

	public Image cctrial_Image => null;

	public CustomButton cctrial_CustomButton => null;

	public GameObject cctrialAds => null;

	public Transform cctrialAdsTransform => null;

	public RectTransform cctrialAds_RectTransform => null;

	public CanvasRenderer cctrialAds_CanvasRenderer => null;

	public Image cctrialAds_Image => null;

	public CustomButton cctrialAds_CustomButton => null;

	public GameObject ccget => null;

	public Transform ccgetTransform => null;

	public RectTransform ccget_RectTransform => null;

	public CanvasRenderer ccget_CanvasRenderer => null;

	public Image ccget_Image => null;

	public CustomButton ccget_CustomButton => null;

	public ShopData shopData
	{
		get
		{
			return null;
		}
		set
		{
		}
	}

	public State state
	{
		get
		{
			return default(State);
		}
		set
		{
		}
	}

	/// <summary>
	/// The constructor is protected because only subclasses may call it. Unity creates
	/// MonoBehaviour-derived components itself, so code should not construct this with new.
	/// </summary>
	protected TrialPanel()
	{
	}

	/// <summary>
	/// T is constrained to TrialPanel subclasses because the base is abstract. The caller names the
	/// concrete pop-up type, and parent is the Transform it is attached under.
	/// </summary>
	public static T Create<T>(Transform parent) where T : TrialPanel => null;

	/// <summary>
	/// This overrides PopupPanel's Awake. Unity calls Awake once, when the object is loaded and
	/// before Start.
	/// </summary>
	protected override void Awake()
	{
	}

	/// <summary>
	/// isClose separates closing the pop-up from finishing it through one of the offer buttons.
	/// </summary>
	private void Completed(bool isClose)
	{
	}

	private void OnClickClose()
	{
	}

	private void OnClickGet()
	{
	}

	private void OnClickTrial()
	{
	}

	private void OnClickAdsTrial()
	{
	}
}
