using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Abstract base for a shop panel that shows one item attribute; each concrete subclass picks the
/// attribute and the ad tags through the abstract members below.
/// </summary>
public abstract class ShopItemAttributePanel : MonoBehaviour
{
	/// <summary>
	/// Each UI node is cached as its GameObject, Transform and RectTransform, followed by its UI
	/// components, in the same order for every node.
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

	private bool mIsDataDirty = false;

	private ShopData mShopData;

	/// <summary>
	/// The finger hint for gem buying is the only node field with no matching public cc accessor.
	/// </summary>
	private GameObject mGemBuyFingerHint;

	/// <summary>
	/// The public cc properties follow the same node order and naming as the private m fields
	/// above.
	/// </summary>
	public GameObject ccShopItemAttributePanel => null;

	public Transform ccShopItemAttributePanelTransform => null;

	public RectTransform ccShopItemAttributePanel_RectTransform => null;

	public GameObject ccbg => null;

	public Transform ccbgTransform => null;

	public RectTransform ccbg_RectTransform => null;

	public CanvasRenderer ccbg_CanvasRenderer => null;

	public Image ccbg_Image => null;

	public GameObject cctitle => null;

	public Transform cctitleTransform => null;

	public RectTransform cctitle_RectTransform => null;

	public CanvasRenderer cctitle_CanvasRenderer => null;

	public Image cctitle_Image => null;

	public GameObject ccquality => null;

	public Transform ccqualityTransform => null;

	public RectTransform ccquality_RectTransform => null;

	public CanvasRenderer ccquality_CanvasRenderer => null;

	public Text ccquality_Text => null;

	public GameObject ccattributes => null;

	public Transform ccattributesTransform => null;

	public RectTransform ccattributes_RectTransform => null;

	public CanvasRenderer ccattributes_CanvasRenderer => null;

	public Image ccattributes_Image => null;

	public GameObject ccImage => null;

	public Transform ccImageTransform => null;

	public RectTransform ccImage_RectTransform => null;

	public CanvasRenderer ccImage_CanvasRenderer => null;

	public RawImage ccImage_RawImage => null;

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

	public GameObject ccbuttons => null;

	public Transform ccbuttonsTransform => null;

	public RectTransform ccbuttons_RectTransform => null;

	public GridLayoutGroup ccbuttons_GridLayoutGroup => null;

	public GameObject ccAdsUpgrade => null;

	public Transform ccAdsUpgradeTransform => null;

	public RectTransform ccAdsUpgrade_RectTransform => null;

	public CustomButton ccAdsUpgrade_CustomButton => null;

	public GameObject ccCoinUpgrade => null;

	public Transform ccCoinUpgradeTransform => null;

	public RectTransform ccCoinUpgrade_RectTransform => null;

	public CustomButton ccCoinUpgrade_CustomButton => null;

	public GameObject ccupgradeCoinCount => null;

	public Transform ccupgradeCoinCountTransform => null;

	public RectTransform ccupgradeCoinCount_RectTransform => null;

	public CanvasRenderer ccupgradeCoinCount_CanvasRenderer => null;

	public Text ccupgradeCoinCount_Text => null;

	public GameObject ccPlay => null;

	public Transform ccPlayTransform => null;

	public RectTransform ccPlay_RectTransform => null;

	public CustomButton ccPlay_CustomButton => null;

	public GameObject ccGemBuy => null;

	public Transform ccGemBuyTransform => null;

	public RectTransform ccGemBuy_RectTransform => null;

	public CustomButton ccGemBuy_CustomButton => null;

	public GameObject ccgemImage => null;

	public Transform ccgemImageTransform => null;

	public RectTransform ccgemImage_RectTransform => null;

	public CanvasRenderer ccgemImage_CanvasRenderer => null;

	public Image ccgemImage_Image => null;

	public GameObject ccgemCount => null;

	public Transform ccgemCountTransform => null;

	public RectTransform ccgemCount_RectTransform => null;

	public CanvasRenderer ccgemCount_CanvasRenderer => null;

	public Text ccgemCount_Text => null;

	public GameObject ccAdsBuy => null;

	public Transform ccAdsBuyTransform => null;

	public RectTransform ccAdsBuy_RectTransform => null;

	public CustomButton ccAdsBuy_CustomButton => null;

	public GameObject ccadsImage => null;

	public Transform ccadsImageTransform => null;

	public RectTransform ccadsImage_RectTransform => null;

	public CanvasRenderer ccadsImage_CanvasRenderer => null;

	public Image ccadsImage_Image => null;

	public GameObject ccadsTimes => null;

	public Transform ccadsTimesTransform => null;

	public RectTransform ccadsTimes_RectTransform => null;

	public CanvasRenderer ccadsTimes_CanvasRenderer => null;

	public Text ccadsTimes_Text => null;

	public GameObject ccIapBuy => null;

	public Transform ccIapBuyTransform => null;

	public RectTransform ccIapBuy_RectTransform => null;

	public CustomButton ccIapBuy_CustomButton => null;

	public GameObject cciapPrice => null;

	public Transform cciapPriceTransform => null;

	public RectTransform cciapPrice_RectTransform => null;

	public CanvasRenderer cciapPrice_CanvasRenderer => null;

	public Text cciapPrice_Text => null;

	public GameObject cclockedNode => null;

	public Transform cclockedNodeTransform => null;

	public RectTransform cclockedNode_RectTransform => null;

	public GameObject ccunlockDescNode => null;

	public Transform ccunlockDescNodeTransform => null;

	public RectTransform ccunlockDescNode_RectTransform => null;

	public GameObject cclockIcon => null;

	public Transform cclockIconTransform => null;

	public RectTransform cclockIcon_RectTransform => null;

	public CanvasRenderer cclockIcon_CanvasRenderer => null;

	public Image cclockIcon_Image => null;

	public GameObject ccunlockDescription => null;

	public Transform ccunlockDescriptionTransform => null;

	public RectTransform ccunlockDescription_RectTransform => null;

	public CanvasRenderer ccunlockDescription_CanvasRenderer => null;

	public Text ccunlockDescription_Text => null;

	public GameObject ccUnlock => null;

	public Transform ccUnlockTransform => null;

	public RectTransform ccUnlock_RectTransform => null;

	public CanvasRenderer ccUnlock_CanvasRenderer => null;

	public Image ccUnlock_Image => null;

	public CustomButton ccUnlock_CustomButton => null;

	public GameObject ccactivityLockNode => null;

	public Transform ccactivityLockNodeTransform => null;

	public RectTransform ccactivityLockNode_RectTransform => null;

	public GameObject ccactivityLockIcon => null;

	public Transform ccactivityLockIconTransform => null;

	public RectTransform ccactivityLockIcon_RectTransform => null;

	public CanvasRenderer ccactivityLockIcon_CanvasRenderer => null;

	public Image ccactivityLockIcon_Image => null;

	public GameObject ccactivityDescription => null;

	public Transform ccactivityDescriptionTransform => null;

	public RectTransform ccactivityDescription_RectTransform => null;

	public CanvasRenderer ccactivityDescription_CanvasRenderer => null;

	public Text ccactivityDescription_Text => null;

	/// <summary>
	/// A subclass supplies exactly one attribute: a name key, a maximum and a current value.
	/// </summary>
	public abstract string attributeNameKey { get; }

	/// <summary>
	/// The maximum and the current value are both floats; keeping them on the same scale is up to
	/// each subclass.
	/// </summary>
	public abstract float attributeMaxValue { get; }

	public abstract float attributeValue { get; }

	/// <summary>
	/// Buying and upgrading take separate ad tags, so a subclass can give each action its own tag.
	/// </summary>
	public abstract GameManager.eAdsTag buyAdsTag { get; }

	public abstract GameManager.eAdsTag upgradeAdsTag { get; }

	/// <summary>
	/// Key for the event hint text, separate from the unlock description.
	/// </summary>
	public abstract string activityDescriptionKey { get; }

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

	/// <summary>
	/// onClickPlay and onGemBuyFailed carry no data, so a listener that needs the item has to get
	/// it some other way.
	/// </summary>
	public event Action onClickPlay
	{
		add
		{
		}
		remove
		{
		}
	}

	public event Action onGemBuyFailed
	{
		add
		{
		}
		remove
		{
		}
	}

	/// <summary>
	/// Unlike the other two events, onUpgraded passes the ShopData of the upgraded item to its
	/// listeners.
	/// </summary>
	public event Action<ShopData> onUpgraded
	{
		add
		{
		}
		remove
		{
		}
	}

	/// <summary>
	/// The constraint limits T to subclasses of this panel, so a caller gets the concrete panel
	/// type back under the given parent.
	/// </summary>
	public static T Create<T>(Transform parent) where T : ShopItemAttributePanel
	{
		return null;
	}

	private void Awake()
	{
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Unity calls this once per frame while the component is enabled.
	/// </summary>
	private void Update()
	{
	}

	private void FillImage(Image image, float value)
	{
	}

	private void SelectItem(ShopData sd)
	{
	}

	private void OnItemGetted(ShopData sd, string type)
	{
	}

	private void OnItemUpgraded(ShopData sd)
	{
	}

	private void OnClickUnlock()
	{
	}

	private void OnClickPlay()
	{
	}

	private void OnClickGemBuy()
	{
	}

	private void OnClickIapBuy()
	{
	}

	private void OnClickAdsBuy()
	{
	}

	private void OnClickCoinUpgrade()
	{
	}

	private void OnClickAdsUpgrade()
	{
	}
}
