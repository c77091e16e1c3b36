/*
 * Drives one shop panel that shows a single ShopData item: a quality label, one attribute bar, and
 * the buttons or lock notes that fit the item's state. Create instantiates the panel prefab and
 * adds a concrete subclass, which supplies the attribute's text key, current and maximum value,
 * the two ad tags and the activity text key. Awake looks up every child node by name, caches its
 * components and wires the button handlers. Setting shopData moves the item-event subscriptions to
 * the new item and raises a dirty flag. Update redraws once for each raised flag. Button handlers
 * spend gems or coins, start a store purchase or play an ad, then call Get, WatchAds or Upgrade on
 * the item, and the item's events or the ad callback raise the flag again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class ShopItemAttributePanel : MonoBehaviour
{
	/// <summary>
	/// Cached references, one group per node of the prefab: its GameObject and Transform, its
	/// RectTransform, and for visible nodes its CanvasRenderer and widget. Awake fills them once,
	/// and the public cc accessors below hand them out.
	/// </summary>
	private GameObject mShopItemAttributePanel;

	private Transform mShopItemAttributePanelTransform;

	private RectTransform mShopItemAttributePanel_RectTransform;

	private GameObject mbg;

	private Transform mbgTransform;

	private RectTransform mbg_RectTransform;

	private CanvasRenderer mbg_CanvasRenderer;

	private Image mbg_Image;

	private GameObject mtitle;

	private Transform mtitleTransform;

	private RectTransform mtitle_RectTransform;

	private CanvasRenderer mtitle_CanvasRenderer;

	private Image mtitle_Image;

	private GameObject mquality;

	private Transform mqualityTransform;

	private RectTransform mquality_RectTransform;

	private CanvasRenderer mquality_CanvasRenderer;

	private Text mquality_Text;

	private GameObject mattributes;

	private Transform mattributesTransform;

	private RectTransform mattributes_RectTransform;

	private CanvasRenderer mattributes_CanvasRenderer;

	private Image mattributes_Image;

	/// <summary>
	/// The node named Image under attributes is a RawImage, not an Image, so its field and accessor
	/// use that type.
	/// </summary>
	private GameObject mImage;

	private Transform mImageTransform;

	private RectTransform mImage_RectTransform;

	private CanvasRenderer mImage_CanvasRenderer;

	private RawImage mImage_RawImage;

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

	private GameObject mbuttons;

	private Transform mbuttonsTransform;

	private RectTransform mbuttons_RectTransform;

	/// <summary>
	/// The grid on the buttons node lays out whichever of its button children Update leaves active,
	/// so hiding a button also closes its gap.
	/// </summary>
	private GridLayoutGroup mbuttons_GridLayoutGroup;

	private GameObject mAdsUpgrade;

	private Transform mAdsUpgradeTransform;

	private RectTransform mAdsUpgrade_RectTransform;

	private CustomButton mAdsUpgrade_CustomButton;

	private GameObject mCoinUpgrade;

	private Transform mCoinUpgradeTransform;

	private RectTransform mCoinUpgrade_RectTransform;

	private CustomButton mCoinUpgrade_CustomButton;

	private GameObject mupgradeCoinCount;

	private Transform mupgradeCoinCountTransform;

	private RectTransform mupgradeCoinCount_RectTransform;

	private CanvasRenderer mupgradeCoinCount_CanvasRenderer;

	private Text mupgradeCoinCount_Text;

	private GameObject mPlay;

	private Transform mPlayTransform;

	private RectTransform mPlay_RectTransform;

	private CustomButton mPlay_CustomButton;

	private GameObject mGemBuy;

	private Transform mGemBuyTransform;

	private RectTransform mGemBuy_RectTransform;

	private CustomButton mGemBuy_CustomButton;

	private GameObject mgemImage;

	private Transform mgemImageTransform;

	private RectTransform mgemImage_RectTransform;

	private CanvasRenderer mgemImage_CanvasRenderer;

	private Image mgemImage_Image;

	private GameObject mgemCount;

	private Transform mgemCountTransform;

	private RectTransform mgemCount_RectTransform;

	private CanvasRenderer mgemCount_CanvasRenderer;

	private Text mgemCount_Text;

	private GameObject mAdsBuy;

	private Transform mAdsBuyTransform;

	private RectTransform mAdsBuy_RectTransform;

	private CustomButton mAdsBuy_CustomButton;

	private GameObject madsImage;

	private Transform madsImageTransform;

	private RectTransform madsImage_RectTransform;

	private CanvasRenderer madsImage_CanvasRenderer;

	private Image madsImage_Image;

	private GameObject madsTimes;

	private Transform madsTimesTransform;

	private RectTransform madsTimes_RectTransform;

	private CanvasRenderer madsTimes_CanvasRenderer;

	private Text madsTimes_Text;

	private GameObject mIapBuy;

	private Transform mIapBuyTransform;

	private RectTransform mIapBuy_RectTransform;

	private CustomButton mIapBuy_CustomButton;

	private GameObject miapPrice;

	private Transform miapPriceTransform;

	private RectTransform miapPrice_RectTransform;

	private CanvasRenderer miapPrice_CanvasRenderer;

	private Text miapPrice_Text;

	/// <summary>
	/// lockedNode covers an item that is not owned and not tied to an event, with two children:
	/// unlockDescNode (lock icon and level text) and the Unlock button.
	/// </summary>
	private GameObject mlockedNode;

	private Transform mlockedNodeTransform;

	private RectTransform mlockedNode_RectTransform;

	private GameObject munlockDescNode;

	private Transform munlockDescNodeTransform;

	private RectTransform munlockDescNode_RectTransform;

	private GameObject mlockIcon;

	private Transform mlockIconTransform;

	private RectTransform mlockIcon_RectTransform;

	private CanvasRenderer mlockIcon_CanvasRenderer;

	private Image mlockIcon_Image;

	private GameObject munlockDescription;

	private Transform munlockDescriptionTransform;

	private RectTransform munlockDescription_RectTransform;

	private CanvasRenderer munlockDescription_CanvasRenderer;

	private Text munlockDescription_Text;

	private GameObject mUnlock;

	private Transform mUnlockTransform;

	private RectTransform mUnlock_RectTransform;

	private CanvasRenderer mUnlock_CanvasRenderer;

	private Image mUnlock_Image;

	private CustomButton mUnlock_CustomButton;

	/// <summary>
	/// activityLockNode is shown in place of the buttons while an unowned item can only be had
	/// through an event.
	/// </summary>
	private GameObject mactivityLockNode;

	private Transform mactivityLockNodeTransform;

	private RectTransform mactivityLockNode_RectTransform;

	private GameObject mactivityLockIcon;

	private Transform mactivityLockIconTransform;

	private RectTransform mactivityLockIcon_RectTransform;

	private CanvasRenderer mactivityLockIcon_CanvasRenderer;

	private Image mactivityLockIcon_Image;

	private GameObject mactivityDescription;

	private Transform mactivityDescriptionTransform;

	private RectTransform mactivityDescription_RectTransform;

	private CanvasRenderer mactivityDescription_CanvasRenderer;

	private Text mactivityDescription_Text;

	/// <summary>
	/// Redraw request. SelectItem, both item event handlers and the ad-buy callback set it. Update
	/// clears it before redrawing, so several requests in one frame cost a single redraw.
	/// </summary>
	private bool mIsDataDirty = false;

	/// <summary>
	/// The item on display. Only SelectItem writes it, which keeps the event subscriptions matched
	/// to it.
	/// </summary>
	private ShopData mShopData;

	/// <summary>
	/// Finger-hint object returned by GameManager.ShowFingerHint over the gem button. It stays
	/// non-null only while the hint is up, so Update never makes a second one.
	/// </summary>
	private GameObject mGemBuyFingerHint;

	/// <summary>
	/// Read-only accessors for the cached nodes and components. They return null until Awake has
	/// run.
	/// </summary>
	public GameObject ccShopItemAttributePanel => this.mShopItemAttributePanel;

	public Transform ccShopItemAttributePanelTransform => this.mShopItemAttributePanelTransform;

	public RectTransform ccShopItemAttributePanel_RectTransform => this.mShopItemAttributePanel_RectTransform;

	public GameObject ccbg => this.mbg;

	public Transform ccbgTransform => this.mbgTransform;

	public RectTransform ccbg_RectTransform => this.mbg_RectTransform;

	public CanvasRenderer ccbg_CanvasRenderer => this.mbg_CanvasRenderer;

	public Image ccbg_Image => this.mbg_Image;

	public GameObject cctitle => this.mtitle;

	public Transform cctitleTransform => this.mtitleTransform;

	public RectTransform cctitle_RectTransform => this.mtitle_RectTransform;

	public CanvasRenderer cctitle_CanvasRenderer => this.mtitle_CanvasRenderer;

	public Image cctitle_Image => this.mtitle_Image;

	public GameObject ccquality => this.mquality;

	public Transform ccqualityTransform => this.mqualityTransform;

	public RectTransform ccquality_RectTransform => this.mquality_RectTransform;

	public CanvasRenderer ccquality_CanvasRenderer => this.mquality_CanvasRenderer;

	public Text ccquality_Text => this.mquality_Text;

	public GameObject ccattributes => this.mattributes;

	public Transform ccattributesTransform => this.mattributesTransform;

	public RectTransform ccattributes_RectTransform => this.mattributes_RectTransform;

	public CanvasRenderer ccattributes_CanvasRenderer => this.mattributes_CanvasRenderer;

	public Image ccattributes_Image => this.mattributes_Image;

	public GameObject ccImage => this.mImage;

	public Transform ccImageTransform => this.mImageTransform;

	public RectTransform ccImage_RectTransform => this.mImage_RectTransform;

	public CanvasRenderer ccImage_CanvasRenderer => this.mImage_CanvasRenderer;

	public RawImage ccImage_RawImage => this.mImage_RawImage;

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

	public GameObject ccbuttons => this.mbuttons;

	public Transform ccbuttonsTransform => this.mbuttonsTransform;

	public RectTransform ccbuttons_RectTransform => this.mbuttons_RectTransform;

	public GridLayoutGroup ccbuttons_GridLayoutGroup => this.mbuttons_GridLayoutGroup;

	public GameObject ccAdsUpgrade => this.mAdsUpgrade;

	public Transform ccAdsUpgradeTransform => this.mAdsUpgradeTransform;

	public RectTransform ccAdsUpgrade_RectTransform => this.mAdsUpgrade_RectTransform;

	public CustomButton ccAdsUpgrade_CustomButton => this.mAdsUpgrade_CustomButton;

	public GameObject ccCoinUpgrade => this.mCoinUpgrade;

	public Transform ccCoinUpgradeTransform => this.mCoinUpgradeTransform;

	public RectTransform ccCoinUpgrade_RectTransform => this.mCoinUpgrade_RectTransform;

	public CustomButton ccCoinUpgrade_CustomButton => this.mCoinUpgrade_CustomButton;

	public GameObject ccupgradeCoinCount => this.mupgradeCoinCount;

	public Transform ccupgradeCoinCountTransform => this.mupgradeCoinCountTransform;

	public RectTransform ccupgradeCoinCount_RectTransform => this.mupgradeCoinCount_RectTransform;

	public CanvasRenderer ccupgradeCoinCount_CanvasRenderer => this.mupgradeCoinCount_CanvasRenderer;

	public Text ccupgradeCoinCount_Text => this.mupgradeCoinCount_Text;

	public GameObject ccPlay => this.mPlay;

	public Transform ccPlayTransform => this.mPlayTransform;

	public RectTransform ccPlay_RectTransform => this.mPlay_RectTransform;

	public CustomButton ccPlay_CustomButton => this.mPlay_CustomButton;

	public GameObject ccGemBuy => this.mGemBuy;

	public Transform ccGemBuyTransform => this.mGemBuyTransform;

	public RectTransform ccGemBuy_RectTransform => this.mGemBuy_RectTransform;

	public CustomButton ccGemBuy_CustomButton => this.mGemBuy_CustomButton;

	public GameObject ccgemImage => this.mgemImage;

	public Transform ccgemImageTransform => this.mgemImageTransform;

	public RectTransform ccgemImage_RectTransform => this.mgemImage_RectTransform;

	public CanvasRenderer ccgemImage_CanvasRenderer => this.mgemImage_CanvasRenderer;

	public Image ccgemImage_Image => this.mgemImage_Image;

	public GameObject ccgemCount => this.mgemCount;

	public Transform ccgemCountTransform => this.mgemCountTransform;

	public RectTransform ccgemCount_RectTransform => this.mgemCount_RectTransform;

	public CanvasRenderer ccgemCount_CanvasRenderer => this.mgemCount_CanvasRenderer;

	public Text ccgemCount_Text => this.mgemCount_Text;

	public GameObject ccAdsBuy => this.mAdsBuy;

	public Transform ccAdsBuyTransform => this.mAdsBuyTransform;

	public RectTransform ccAdsBuy_RectTransform => this.mAdsBuy_RectTransform;

	public CustomButton ccAdsBuy_CustomButton => this.mAdsBuy_CustomButton;

	public GameObject ccadsImage => this.madsImage;

	public Transform ccadsImageTransform => this.madsImageTransform;

	public RectTransform ccadsImage_RectTransform => this.madsImage_RectTransform;

	public CanvasRenderer ccadsImage_CanvasRenderer => this.madsImage_CanvasRenderer;

	public Image ccadsImage_Image => this.madsImage_Image;

	public GameObject ccadsTimes => this.madsTimes;

	public Transform ccadsTimesTransform => this.madsTimesTransform;

	public RectTransform ccadsTimes_RectTransform => this.madsTimes_RectTransform;

	public CanvasRenderer ccadsTimes_CanvasRenderer => this.madsTimes_CanvasRenderer;

	public Text ccadsTimes_Text => this.madsTimes_Text;

	public GameObject ccIapBuy => this.mIapBuy;

	public Transform ccIapBuyTransform => this.mIapBuyTransform;

	public RectTransform ccIapBuy_RectTransform => this.mIapBuy_RectTransform;

	public CustomButton ccIapBuy_CustomButton => this.mIapBuy_CustomButton;

	public GameObject cciapPrice => this.miapPrice;

	public Transform cciapPriceTransform => this.miapPriceTransform;

	public RectTransform cciapPrice_RectTransform => this.miapPrice_RectTransform;

	public CanvasRenderer cciapPrice_CanvasRenderer => this.miapPrice_CanvasRenderer;

	public Text cciapPrice_Text => this.miapPrice_Text;

	public GameObject cclockedNode => this.mlockedNode;

	public Transform cclockedNodeTransform => this.mlockedNodeTransform;

	public RectTransform cclockedNode_RectTransform => this.mlockedNode_RectTransform;

	public GameObject ccunlockDescNode => this.munlockDescNode;

	public Transform ccunlockDescNodeTransform => this.munlockDescNodeTransform;

	public RectTransform ccunlockDescNode_RectTransform => this.munlockDescNode_RectTransform;

	public GameObject cclockIcon => this.mlockIcon;

	public Transform cclockIconTransform => this.mlockIconTransform;

	public RectTransform cclockIcon_RectTransform => this.mlockIcon_RectTransform;

	public CanvasRenderer cclockIcon_CanvasRenderer => this.mlockIcon_CanvasRenderer;

	public Image cclockIcon_Image => this.mlockIcon_Image;

	public GameObject ccunlockDescription => this.munlockDescription;

	public Transform ccunlockDescriptionTransform => this.munlockDescriptionTransform;

	public RectTransform ccunlockDescription_RectTransform => this.munlockDescription_RectTransform;

	public CanvasRenderer ccunlockDescription_CanvasRenderer => this.munlockDescription_CanvasRenderer;

	public Text ccunlockDescription_Text => this.munlockDescription_Text;

	public GameObject ccUnlock => this.mUnlock;

	public Transform ccUnlockTransform => this.mUnlockTransform;

	public RectTransform ccUnlock_RectTransform => this.mUnlock_RectTransform;

	public CanvasRenderer ccUnlock_CanvasRenderer => this.mUnlock_CanvasRenderer;

	public Image ccUnlock_Image => this.mUnlock_Image;

	public CustomButton ccUnlock_CustomButton => this.mUnlock_CustomButton;

	public GameObject ccactivityLockNode => this.mactivityLockNode;

	public Transform ccactivityLockNodeTransform => this.mactivityLockNodeTransform;

	public RectTransform ccactivityLockNode_RectTransform => this.mactivityLockNode_RectTransform;

	public GameObject ccactivityLockIcon => this.mactivityLockIcon;

	public Transform ccactivityLockIconTransform => this.mactivityLockIconTransform;

	public RectTransform ccactivityLockIcon_RectTransform => this.mactivityLockIcon_RectTransform;

	public CanvasRenderer ccactivityLockIcon_CanvasRenderer => this.mactivityLockIcon_CanvasRenderer;

	public Image ccactivityLockIcon_Image => this.mactivityLockIcon_Image;

	public GameObject ccactivityDescription => this.mactivityDescription;

	public Transform ccactivityDescriptionTransform => this.mactivityDescriptionTransform;

	public RectTransform ccactivityDescription_RectTransform => this.mactivityDescription_RectTransform;

	public CanvasRenderer ccactivityDescription_CanvasRenderer => this.mactivityDescription_CanvasRenderer;

	public Text ccactivityDescription_Text => this.mactivityDescription_Text;

	/// <summary>
	/// Text key passed to GameManager.GetText for the attribute's label.
	/// </summary>
	public abstract string attributeNameKey { get; }

	/// <summary>
	/// Denominator for the attribute bar. Values at or above it fill the bar.
	/// </summary>
	public abstract float attributeMaxValue { get; }

	/// <summary>
	/// Shown both as the number in attrValue and as the bar's fill.
	/// </summary>
	public abstract float attributeValue { get; }

	/// <summary>
	/// Read in Awake and in Update, so a subclass must return it without depending on anything set
	/// after the component is added.
	/// </summary>
	public abstract GameManager.eAdsTag buyAdsTag { get; }

	/// <summary>
	/// Tag for the ad that upgrades an owned item. It is also checked each redraw to decide whether
	/// AdsUpgrade is shown.
	/// </summary>
	public abstract GameManager.eAdsTag upgradeAdsTag { get; }

	/// <summary>
	/// Text key for the note shown while the item is event-locked.
	/// </summary>
	public abstract string activityDescriptionKey { get; }

	/// <summary>
	/// The setter goes through SelectItem, so assigning the same item again only unsubscribes,
	/// resubscribes and marks the panel for redraw, with no duplicate handlers.
	/// </summary>
	public ShopData shopData
	{
		get
		{
			return this.mShopData;
		}
		set
		{
			this.SelectItem(value);
		}
	}

	private Action mOnClickPlay;

	private Action mOnGemBuyFailed;

	private Action<ShopData> mOnUpgraded;

	/// <summary>
	/// Raised when Play is clicked. The panel itself does nothing else on Play.
	/// </summary>
	public event Action onClickPlay
	{
		add
		{
			this.mOnClickPlay += value;
		}
		remove
		{
			this.mOnClickPlay -= value;
		}
	}

	/// <summary>
	/// Raised when a gem purchase is refused for lack of gems. Nothing is spent in that case.
	/// </summary>
	public event Action onGemBuyFailed
	{
		add
		{
			this.mOnGemBuyFailed += value;
		}
		remove
		{
			this.mOnGemBuyFailed -= value;
		}
	}

	/// <summary>
	/// Forwards the item's onUpgraded to outside listeners, with the item passed through.
	/// </summary>
	public event Action<ShopData> onUpgraded
	{
		add
		{
			this.mOnUpgraded += value;
		}
		remove
		{
			this.mOnUpgraded -= value;
		}
	}

	/// <summary>
	/// Loads the prefab from Resources at UIPrefabs/ShopItemAttributePanel, places a copy under
	/// parent and adds the concrete panel type T. Unity runs Awake as soon as the component is
	/// added to an active object, so on an active prefab all lookups and wiring are done when
	/// Create returns. A missing prefab makes Instantiate throw.
	/// </summary>
	public static T Create<T>(Transform parent) where T : ShopItemAttributePanel
	{
		GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/ShopItemAttributePanel"), parent);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Builds every cached reference from fixed child names. Transform.Find returns null for a
	/// missing child, and the following .gameObject then throws, so the prefab's names and nesting
	/// must match these strings exactly.
	/// </summary>
	private void Awake()
	{
		// The root references come first because every Find below starts from the root transform
		// or from a child found earlier.
		mShopItemAttributePanel = gameObject;
		mShopItemAttributePanelTransform = transform;
		mShopItemAttributePanel_RectTransform = mShopItemAttributePanel.GetComponent<RectTransform>();

		mbgTransform = mShopItemAttributePanelTransform.Find("bg");
		mbg = mbgTransform.gameObject;
		mbg_RectTransform = mbg.GetComponent<RectTransform>();
		mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
		mbg_Image = mbg.GetComponent<Image>();

		mtitleTransform = mShopItemAttributePanelTransform.Find("title");
		mtitle = mtitleTransform.gameObject;
		mtitle_RectTransform = mtitle.GetComponent<RectTransform>();
		mtitle_CanvasRenderer = mtitle.GetComponent<CanvasRenderer>();
		mtitle_Image = mtitle.GetComponent<Image>();

		mqualityTransform = mShopItemAttributePanelTransform.Find("quality");
		mquality = mqualityTransform.gameObject;
		mquality_RectTransform = mquality.GetComponent<RectTransform>();
		mquality_CanvasRenderer = mquality.GetComponent<CanvasRenderer>();
		mquality_Text = mquality.GetComponent<Text>();

		mattributesTransform = mShopItemAttributePanelTransform.Find("attributes");
		mattributes = mattributesTransform.gameObject;
		mattributes_RectTransform = mattributes.GetComponent<RectTransform>();
		mattributes_CanvasRenderer = mattributes.GetComponent<CanvasRenderer>();
		mattributes_Image = mattributes.GetComponent<Image>();

		// These four are looked up under attributes, not the root, so they must stay children of
		// that node.
		mImageTransform = mattributesTransform.Find("Image");
		mImage = mImageTransform.gameObject;
		mImage_RectTransform = mImage.GetComponent<RectTransform>();
		mImage_CanvasRenderer = mImage.GetComponent<CanvasRenderer>();
		mImage_RawImage = mImage.GetComponent<RawImage>();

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

		mbuttonsTransform = mShopItemAttributePanelTransform.Find("buttons");
		mbuttons = mbuttonsTransform.gameObject;
		mbuttons_RectTransform = mbuttons.GetComponent<RectTransform>();
		mbuttons_GridLayoutGroup = mbuttons.GetComponent<GridLayoutGroup>();

		// Button nodes are children of buttons. Their labels (upgradeCoinCount, gemImage,
		// gemCount, adsImage, adsTimes, iapPrice) sit one level lower, under their own button.
		mAdsUpgradeTransform = mbuttonsTransform.Find("AdsUpgrade");
		mAdsUpgrade = mAdsUpgradeTransform.gameObject;
		mAdsUpgrade_RectTransform = mAdsUpgrade.GetComponent<RectTransform>();
		mAdsUpgrade_CustomButton = mAdsUpgrade.GetComponent<CustomButton>();

		mCoinUpgradeTransform = mbuttonsTransform.Find("CoinUpgrade");
		mCoinUpgrade = mCoinUpgradeTransform.gameObject;
		mCoinUpgrade_RectTransform = mCoinUpgrade.GetComponent<RectTransform>();
		mCoinUpgrade_CustomButton = mCoinUpgrade.GetComponent<CustomButton>();

		mupgradeCoinCountTransform = mCoinUpgradeTransform.Find("upgradeCoinCount");
		mupgradeCoinCount = mupgradeCoinCountTransform.gameObject;
		mupgradeCoinCount_RectTransform = mupgradeCoinCount.GetComponent<RectTransform>();
		mupgradeCoinCount_CanvasRenderer = mupgradeCoinCount.GetComponent<CanvasRenderer>();
		mupgradeCoinCount_Text = mupgradeCoinCount.GetComponent<Text>();

		mPlayTransform = mbuttonsTransform.Find("Play");
		mPlay = mPlayTransform.gameObject;
		mPlay_RectTransform = mPlay.GetComponent<RectTransform>();
		mPlay_CustomButton = mPlay.GetComponent<CustomButton>();

		mGemBuyTransform = mbuttonsTransform.Find("GemBuy");
		mGemBuy = mGemBuyTransform.gameObject;
		mGemBuy_RectTransform = mGemBuy.GetComponent<RectTransform>();
		mGemBuy_CustomButton = mGemBuy.GetComponent<CustomButton>();

		mgemImageTransform = mGemBuyTransform.Find("gemImage");
		mgemImage = mgemImageTransform.gameObject;
		mgemImage_RectTransform = mgemImage.GetComponent<RectTransform>();
		mgemImage_CanvasRenderer = mgemImage.GetComponent<CanvasRenderer>();
		mgemImage_Image = mgemImage.GetComponent<Image>();

		mgemCountTransform = mGemBuyTransform.Find("gemCount");
		mgemCount = mgemCountTransform.gameObject;
		mgemCount_RectTransform = mgemCount.GetComponent<RectTransform>();
		mgemCount_CanvasRenderer = mgemCount.GetComponent<CanvasRenderer>();
		mgemCount_Text = mgemCount.GetComponent<Text>();

		mAdsBuyTransform = mbuttonsTransform.Find("AdsBuy");
		mAdsBuy = mAdsBuyTransform.gameObject;
		mAdsBuy_RectTransform = mAdsBuy.GetComponent<RectTransform>();
		mAdsBuy_CustomButton = mAdsBuy.GetComponent<CustomButton>();

		madsImageTransform = mAdsBuyTransform.Find("adsImage");
		madsImage = madsImageTransform.gameObject;
		madsImage_RectTransform = madsImage.GetComponent<RectTransform>();
		madsImage_CanvasRenderer = madsImage.GetComponent<CanvasRenderer>();
		madsImage_Image = madsImage.GetComponent<Image>();

		madsTimesTransform = mAdsBuyTransform.Find("adsTimes");
		madsTimes = madsTimesTransform.gameObject;
		madsTimes_RectTransform = madsTimes.GetComponent<RectTransform>();
		madsTimes_CanvasRenderer = madsTimes.GetComponent<CanvasRenderer>();
		madsTimes_Text = madsTimes.GetComponent<Text>();

		mIapBuyTransform = mbuttonsTransform.Find("IapBuy");
		mIapBuy = mIapBuyTransform.gameObject;
		mIapBuy_RectTransform = mIapBuy.GetComponent<RectTransform>();
		mIapBuy_CustomButton = mIapBuy.GetComponent<CustomButton>();

		miapPriceTransform = mIapBuyTransform.Find("iapPrice");
		miapPrice = miapPriceTransform.gameObject;
		miapPrice_RectTransform = miapPrice.GetComponent<RectTransform>();
		miapPrice_CanvasRenderer = miapPrice.GetComponent<CanvasRenderer>();
		miapPrice_Text = miapPrice.GetComponent<Text>();

		mlockedNodeTransform = mShopItemAttributePanelTransform.Find("lockedNode");
		mlockedNode = mlockedNodeTransform.gameObject;
		mlockedNode_RectTransform = mlockedNode.GetComponent<RectTransform>();

		munlockDescNodeTransform = mlockedNodeTransform.Find("unlockDescNode");
		munlockDescNode = munlockDescNodeTransform.gameObject;
		munlockDescNode_RectTransform = munlockDescNode.GetComponent<RectTransform>();

		// lockIcon and unlockDescription are two levels down, under lockedNode/unlockDescNode,
		// while Unlock is a direct child of lockedNode.
		mlockIconTransform = munlockDescNodeTransform.Find("lockIcon");
		mlockIcon = mlockIconTransform.gameObject;
		mlockIcon_RectTransform = mlockIcon.GetComponent<RectTransform>();
		mlockIcon_CanvasRenderer = mlockIcon.GetComponent<CanvasRenderer>();
		mlockIcon_Image = mlockIcon.GetComponent<Image>();

		munlockDescriptionTransform = munlockDescNodeTransform.Find("unlockDescription");
		munlockDescription = munlockDescriptionTransform.gameObject;
		munlockDescription_RectTransform = munlockDescription.GetComponent<RectTransform>();
		munlockDescription_CanvasRenderer = munlockDescription.GetComponent<CanvasRenderer>();
		munlockDescription_Text = munlockDescription.GetComponent<Text>();

		mUnlockTransform = mlockedNodeTransform.Find("Unlock");
		mUnlock = mUnlockTransform.gameObject;
		mUnlock_RectTransform = mUnlock.GetComponent<RectTransform>();
		mUnlock_CanvasRenderer = mUnlock.GetComponent<CanvasRenderer>();
		mUnlock_Image = mUnlock.GetComponent<Image>();
		mUnlock_CustomButton = mUnlock.GetComponent<CustomButton>();

		mactivityLockNodeTransform = mShopItemAttributePanelTransform.Find("activityLockNode");
		mactivityLockNode = mactivityLockNodeTransform.gameObject;
		mactivityLockNode_RectTransform = mactivityLockNode.GetComponent<RectTransform>();

		mactivityLockIconTransform = mactivityLockNodeTransform.Find("activityLockIcon");
		mactivityLockIcon = mactivityLockIconTransform.gameObject;
		mactivityLockIcon_RectTransform = mactivityLockIcon.GetComponent<RectTransform>();
		mactivityLockIcon_CanvasRenderer = mactivityLockIcon.GetComponent<CanvasRenderer>();
		mactivityLockIcon_Image = mactivityLockIcon.GetComponent<Image>();

		mactivityDescriptionTransform = mactivityLockNodeTransform.Find("activityDescription");
		mactivityDescription = mactivityDescriptionTransform.gameObject;
		mactivityDescription_RectTransform = mactivityDescription.GetComponent<RectTransform>();
		mactivityDescription_CanvasRenderer = mactivityDescription.GetComponent<CanvasRenderer>();
		mactivityDescription_Text = mactivityDescription.GetComponent<Text>();

		// Handlers are assigned with = rather than added, so each button has exactly these
		// handlers after Awake. AdsUpgrade and CoinUpgrade get handlers even though only owned
		// items show them.
		this.mUnlock_CustomButton.onClick = this.OnClickUnlock;
		this.mPlay_CustomButton.onClick = this.OnClickPlay;
		this.mGemBuy_CustomButton.onClick = this.OnClickGemBuy;
		this.mIapBuy_CustomButton.onClick = this.OnClickIapBuy;
		this.mAdsBuy_CustomButton.onClick = this.OnClickAdsBuy;
		this.mCoinUpgrade_CustomButton.onClick = this.OnClickCoinUpgrade;
		this.mAdsUpgrade_CustomButton.onClick = this.OnClickAdsUpgrade;
		// The ad tags come from the subclass and are set once here. Update uses the same tags to
		// check whether an ad can play.
		this.mAdsBuy_CustomButton.SetAdsTag(this.buyAdsTag);
		this.mAdsUpgrade_CustomButton.SetAdsTag(this.upgradeAdsTag);
	}

	/// <summary>
	/// Dropping the item removes this panel's handlers from it, so its later events no longer reach
	/// a destroyed panel.
	/// </summary>
	private void OnDestroy()
	{
		this.SelectItem(null);
	}

	/// <summary>
	/// Redraws only when flagged and an item is set. With no item the flag stays raised and the old
	/// drawing stays on screen, so the next item set gets drawn at once.
	/// </summary>
	private void Update()
	{
		if (!this.mIsDataDirty || this.mShopData == null)
		{
			return;
		}
		this.mIsDataDirty = false;
		ShopData sd = this.mShopData;
		QualityTemplate quality = sd.quality;
		this.mquality_Text.text = quality.description.text;
		// Quality colour channels are 0 to 255 and Unity Color wants 0 to 1. For example R 255, G
		// 128, B 0 becomes (1, 0.502, 0).
		this.mquality_Text.color = new Color(quality.R / 255f, quality.G / 255f, quality.B / 255f);
		this.mattrName_Text.text = GameManager.GetText(this.attributeNameKey);
		this.mattrValue_Text.text = this.attributeValue.ToString();
		this.FillImage(this.mattrFill_Image, this.attributeValue);

		// Not owned: an event item waits for its event; a level-locked item shows the level it
		// opens at; an opened item with no price is taken with Unlock; else its buy buttons show.
		bool free = sd.getGemPrice <= 0 && sd.getAdsTimes <= 0 && string.IsNullOrEmpty(sd.getIAP);
		// Example: not owned, not event-locked, unlocked, gem price 50, no ad count, no IAP id.
		// free is false and buyable is true. Both lock nodes hide, buttons shows with only GemBuy
		// in it, and Play and the upgrades stay hidden because the item is not owned.
		bool buyable = !sd.getted && !sd.activityGet && sd.unlock && !free;
		this.mactivityLockNode.SetActive(!sd.getted && sd.activityGet);
		// Texts are written even while their nodes are hidden, so each node is current the moment
		// it shows.
		this.mactivityDescription_Text.text = GameManager.GetText(this.activityDescriptionKey);
		// An unowned, unlocked item with no price leaves buyable false, so buttons hides and
		// lockedNode shows only the Unlock button. An item still below its level shows
		// unlockDescNode instead and keeps Unlock hidden.
		this.mlockedNode.SetActive(!sd.getted && !sd.activityGet && (!sd.unlock || free));
		this.munlockDescNode.SetActive(!sd.unlock);
		this.munlockDescription_Text.text = GameManager.GetText("shop_item_unlock_level", sd.unlockLevel);
		this.mUnlock.SetActive(sd.unlock);

		// An owned item always keeps buttons visible for Play. buyable already requires not owned,
		// so buy and upgrade buttons never show together.
		this.mbuttons.SetActive(sd.getted || buyable);
		this.mPlay.SetActive(sd.getted);
		this.mCoinUpgrade.SetActive(sd.getted && !sd.isMaxLevel);
		this.mupgradeCoinCount_Text.text = sd.upgradeCoinCost.ToString();
		// Ad availability is checked only when a redraw runs, so a change in availability shows
		// only on the next flagged redraw.
		this.mAdsUpgrade.SetActive(sd.getted && !sd.isMaxLevel && GameManager.CanPlayRewardsVideoAds(this.upgradeAdsTag));
		this.mGemBuy.SetActive(buyable && sd.getGemPrice > 0);
		this.mgemCount_Text.text = sd.getGemPrice.ToString();
		this.mAdsBuy.SetActive(buyable && sd.getAdsTimes > 0 && GameManager.CanPlayRewardsVideoAds(this.buyAdsTag));
		// Shows ad progress as watched over required, for example 2/5. The text is written even
		// when AdsBuy is hidden.
		this.madsTimes_Text.text = sd.watchAdsTimes + "/" + sd.getAdsTimes;
		this.mIapBuy.SetActive(buyable && !string.IsNullOrEmpty(sd.getIAP));
		this.miapPrice_Text.text = sd.iapPrice;

		// The finger points at the gem button until the player's first buy.
		bool hint = this.mGemBuy.activeSelf && !GameManager.guideFirstBuy;
		if (hint && this.mGemBuyFingerHint == null)
		{
			this.mGemBuyFingerHint = GameManager.ShowFingerHint(this.mGemBuyTransform);
		}
		else if (!hint && this.mGemBuyFingerHint != null)
		{
			// Destroying the hint and clearing the field lets the hint appear again if the
			// condition returns.
			Destroy(this.mGemBuyFingerHint);
			this.mGemBuyFingerHint = null;
		}
	}

	/// <summary>
	/// The bar shows value as its share of the attribute's maximum.
	/// </summary>
	private void FillImage(Image image, float value)
	{
		// Example: value 30 with maximum 120 fills 0.25. Value 150 gives 1.25 and clamps to a full
		// bar, and a negative value clamps to an empty one.
		image.fillAmount = Mathf.Clamp01(value / this.attributeMaxValue);
	}

	/// <summary>
	/// Removes this panel's handlers from the old item before storing and subscribing to the new
	/// one, so at most one item ever calls back. null is accepted and just leaves the panel
	/// unsubscribed. The dirty flag is raised in every case.
	/// </summary>
	private void SelectItem(ShopData sd)
	{
		if (this.mShopData != null)
		{
			this.mShopData.onGetted -= this.OnItemGetted;
			this.mShopData.onUpgraded -= this.OnItemUpgraded;
		}
		this.mShopData = sd;
		if (this.mShopData != null)
		{
			this.mShopData.onGetted += this.OnItemGetted;
			this.mShopData.onUpgraded += this.OnItemUpgraded;
		}
		this.mIsDataDirty = true;
	}

	/// <summary>
	/// The acquisition type is not used. Any acquisition only triggers a redraw.
	/// </summary>
	private void OnItemGetted(ShopData sd, string type)
	{
		this.mIsDataDirty = true;
	}

	/// <summary>
	/// Marks a redraw first, then notifies outside listeners with the upgraded item.
	/// </summary>
	private void OnItemUpgraded(ShopData sd)
	{
		this.mIsDataDirty = true;
		if (this.mOnUpgraded != null)
		{
			this.mOnUpgraded(sd);
		}
	}

	/// <summary>
	/// Takes an item that costs nothing once the player's level has reached it.
	/// </summary>
	private void OnClickUnlock()
	{
		// Checks the item state again at click time and does nothing for an item already owned or
		// still level-locked. "unlock" is passed as the acquisition type.
		if (this.mShopData.unlock && !this.mShopData.getted)
		{
			this.mShopData.Get("unlock");
		}
	}

	private void OnClickPlay()
	{
		if (this.mOnClickPlay != null)
		{
			this.mOnClickPlay();
		}
	}

	/// <summary>
	/// Example: with 40 gems and a price of 50 the buy is refused and onGemBuyFailed fires. With 60
	/// gems, 50 are taken with reason "buy_" plus the item key.
	/// </summary>
	private void OnClickGemBuy()
	{
		int price = this.mShopData.getGemPrice;
		if (GameManager.gem < price)
		{
			Debug.Log("[ShopItemAttributePanel] too few gems for " + this.mShopData.key);
			if (this.mOnGemBuyFailed != null)
			{
				this.mOnGemBuyFailed();
			}
			return;
		}
		GameManager.ReduceGem(price, "buy_" + this.mShopData.key);
		// Setting the first-buy flag makes the next redraw remove the finger hint. Get then
		// records the item as gained through gems.
		GameManager.guideFirstBuy = true;
		this.mShopData.Get("gem");
	}

	private void OnClickIapBuy()
	{
		// The item is captured before the asynchronous purchase, so the result applies to the item
		// shown at click time even if the panel has moved on. Only the success flag is used, and a
		// failed purchase changes nothing here.
		ShopData sd = this.mShopData;
		YHApplication.Instance.IapBuy(sd.getIAP, (success, productIdentifier, receipt) =>
		{
			if (success)
			{
				sd.Get("iap");
			}
		});
	}

	/// <summary>
	/// Each finished ad counts toward the item's getAdsTimes.
	/// </summary>
	private void OnClickAdsBuy()
	{
		// Captured for the same reason as the IAP purchase. The flag is raised here directly so
		// the watched/required counter redraws after each finished ad.
		ShopData sd = this.mShopData;
		GameManager.PlayRewardsVideoAds(this.buyAdsTag, success =>
		{
			if (success)
			{
				sd.WatchAds();
				this.mIsDataDirty = true;
			}
		});
	}

	private void OnClickCoinUpgrade()
	{
		// Unlike the gem buy, a coin shortfall returns silently with no event. A successful spend
		// uses reason "upgrade_" plus the item key.
		int cost = this.mShopData.upgradeCoinCost;
		if (GameManager.coin < cost)
		{
			return;
		}
		GameManager.ReduceCoin(cost, "upgrade_" + this.mShopData.key);
		// No flag is set here. The redraw relies on the item's onUpgraded event, which this panel
		// subscribes to in SelectItem.
		this.mShopData.Upgrade("coin");
	}

	private void OnClickAdsUpgrade()
	{
		// The item is captured before the ad plays, so the upgrade goes to the item shown at click
		// time. A failed or skipped ad changes nothing.
		ShopData sd = this.mShopData;
		GameManager.PlayRewardsVideoAds(this.upgradeAdsTag, success =>
		{
			if (success)
			{
				sd.Upgrade("ads");
			}
		});
	}
}
