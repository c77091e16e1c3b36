/*
 * Holds the inspector-assigned references to every piece of the item-change popup: root,
 * background, frame, title, close button, tag box, display frame with light and icon, a raw image,
 * description, attribute bar with name, value and tip, and the gem, ads and store purchase buttons
 * with their labels. Most pieces are kept as a GameObject, its Transform, its RectTransform and
 * the UI components on it. Nothing here assigns these fields; Unity fills them from the serialized
 * prefab when it is instantiated. The partial half reads the private fields directly, while
 * outside code reaches the same objects only through the read-only cc-prefixed properties.
 * Create<T> is a typed wrapper over the untyped Create of the partial half.
 */
using UnityEngine;
using UnityEngine.UI;

//
// NOTE: Machine generated code
//


/// <summary>
/// 道具更换页面ItemChangePanel Base 自动生成类
/// 注意：请不要手动修改此脚本，此脚本中包含Control属性
/// 如有逻辑相关，请在另一部分partial脚本中添加
/// </summary>
public abstract partial class ItemChangePanel : PopupPanel {
    /// <summary>
    /// Root object of the popup; its transform below is the one returned by popupTransforms, so
    /// PopupPanel works on this node rather than on the panel object itself.
    /// </summary>
    [SerializeField]
    private GameObject mItemChangePanel;

    /// <summary>
    /// Returned as the only element of popupTransforms, so it must be assigned in the prefab for
    /// the popup to have a target.
    /// </summary>
    [SerializeField]
    private Transform mItemChangePanelTransform;

    [SerializeField]
    private RectTransform mItemChangePanel_RectTransform;

    /// <summary>
    /// Background layer of the popup, held as its object, transforms, renderer and Image.
    /// </summary>
    [SerializeField]
    private GameObject mbg;

    [SerializeField]
    private Transform mbgTransform;

    [SerializeField]
    private RectTransform mbg_RectTransform;

    [SerializeField]
    private CanvasRenderer mbg_CanvasRenderer;

    [SerializeField]
    private Image mbg_Image;


    /// <summary>
    /// Frame drawn around the popup contents, with the same set of references as the background.
    /// </summary>
    [SerializeField]
    private GameObject mframe;

    [SerializeField]
    private Transform mframeTransform;

    [SerializeField]
    private RectTransform mframe_RectTransform;

    [SerializeField]
    private CanvasRenderer mframe_CanvasRenderer;

    [SerializeField]
    private Image mframe_Image;


    /// <summary>
    /// Title label group; UpdateView sets its Text to the name of the current shop data.
    /// </summary>
    [SerializeField]
    private GameObject mtitle;

    [SerializeField]
    private Transform mtitleTransform;

    [SerializeField]
    private RectTransform mtitle_RectTransform;

    [SerializeField]
    private CanvasRenderer mtitle_CanvasRenderer;

    [SerializeField]
    private Text mtitle_Text;


    /// <summary>
    /// Close control group; the button on it is what lets the player dismiss the popup.
    /// </summary>
    [SerializeField]
    private GameObject mclose;

    [SerializeField]
    private Transform mcloseTransform;

    [SerializeField]
    private RectTransform mclose_RectTransform;

    [SerializeField]
    private CanvasRenderer mclose_CanvasRenderer;

    [SerializeField]
    private Image mclose_Image;

    /// <summary>
    /// Awake sets this button's onClick to Close, so pressing it closes the popup through
    /// PopupPanel.
    /// </summary>
    [SerializeField]
    private CustomButton mclose_CustomButton;


    /// <summary>
    /// Container for the shop tags; Awake creates a ShopTagBox under its transform and UpdateView
    /// passes each new shop data to that box.
    /// </summary>
    [SerializeField]
    private GameObject mtagBox;

    /// <summary>
    /// Parent handed to ShopTagBox.Create in Awake, so it must be assigned before Awake runs or the
    /// tag box has no place to attach.
    /// </summary>
    [SerializeField]
    private Transform mtagBoxTransform;

    [SerializeField]
    private RectTransform mtagBox_RectTransform;


    /// <summary>
    /// Frame around the displayed item icon, with its own renderer and Image.
    /// </summary>
    [SerializeField]
    private GameObject mdisplayFrame;

    [SerializeField]
    private Transform mdisplayFrameTransform;

    [SerializeField]
    private RectTransform mdisplayFrame_RectTransform;

    [SerializeField]
    private CanvasRenderer mdisplayFrame_CanvasRenderer;

    [SerializeField]
    private Image mdisplayFrame_Image;


    /// <summary>
    /// Light effect behind the display icon, held with its Image and a tween component.
    /// </summary>
    [SerializeField]
    private GameObject mlight;

    [SerializeField]
    private Transform mlightTransform;

    [SerializeField]
    private RectTransform mlight_RectTransform;

    [SerializeField]
    private CanvasRenderer mlight_CanvasRenderer;

    [SerializeField]
    private Image mlight_Image;

    /// <summary>
    /// Tween component on the light object; it is set up in the prefab and the partial half never
    /// starts or stops it.
    /// </summary>
    [SerializeField]
    private DG.Tweening.DOTweenAnimation mlight_DOTweenAnimation;


    /// <summary>
    /// Object that shows the item being offered.
    /// </summary>
    [SerializeField]
    private GameObject mdisplayIcon;

    [SerializeField]
    private Transform mdisplayIconTransform;

    [SerializeField]
    private RectTransform mdisplayIcon_RectTransform;

    [SerializeField]
    private CanvasRenderer mdisplayIcon_CanvasRenderer;

    /// <summary>
    /// UpdateView sets this sprite by loading the Resources path given by the subclass's
    /// displayIcon, so the icon changes with the concrete panel type, not with the shop data.
    /// </summary>
    [SerializeField]
    private Image mdisplayIcon_Image;

    /// <summary>
    /// Tween component on the display icon, set up in the prefab like the one on the light.
    /// </summary>
    [SerializeField]
    private DG.Tweening.DOTweenAnimation mdisplayIcon_DOTweenAnimation;


    /// <summary>
    /// Object carrying a RawImage, which takes a texture rather than a sprite.
    /// </summary>
    [SerializeField]
    private GameObject mImage;

    [SerializeField]
    private Transform mImageTransform;

    [SerializeField]
    private RectTransform mImage_RectTransform;

    [SerializeField]
    private CanvasRenderer mImage_CanvasRenderer;

    [SerializeField]
    private RawImage mImage_RawImage;


    /// <summary>
    /// Description label group for the item.
    /// </summary>
    [SerializeField]
    private GameObject mdescription;

    [SerializeField]
    private Transform mdescriptionTransform;

    [SerializeField]
    private RectTransform mdescription_RectTransform;

    [SerializeField]
    private CanvasRenderer mdescription_CanvasRenderer;

    /// <summary>
    /// UpdateView fills this text by passing the subclass's descriptionKey to GameManager.GetText.
    /// </summary>
    [SerializeField]
    private Text mdescription_Text;


    /// <summary>
    /// Container that groups the attribute bar, its name, its value and the increase tip.
    /// </summary>
    [SerializeField]
    private GameObject mattributes;

    [SerializeField]
    private Transform mattributesTransform;

    [SerializeField]
    private RectTransform mattributes_RectTransform;


    /// <summary>
    /// Fill bar that shows the attribute as a share of its maximum.
    /// </summary>
    [SerializeField]
    private GameObject mattrFill;

    [SerializeField]
    private Transform mattrFillTransform;

    [SerializeField]
    private RectTransform mattrFill_RectTransform;

    [SerializeField]
    private CanvasRenderer mattrFill_CanvasRenderer;

    /// <summary>
    /// UpdateView sets fillAmount to attributeValue divided by attributeMaxValue, clamped to 0..1:
    /// a value of 30 against a maximum of 120 gives 0.25, and a value of 150 against 120 clamps to
    /// 1.
    /// </summary>
    [SerializeField]
    private Image mattrFill_Image;


    /// <summary>
    /// Label group that names the attribute.
    /// </summary>
    [SerializeField]
    private GameObject mattrName;

    [SerializeField]
    private Transform mattrNameTransform;

    [SerializeField]
    private RectTransform mattrName_RectTransform;

    [SerializeField]
    private CanvasRenderer mattrName_CanvasRenderer;

    /// <summary>
    /// UpdateView fills this text by passing the subclass's attributeNameKey to
    /// GameManager.GetText.
    /// </summary>
    [SerializeField]
    private Text mattrName_Text;


    /// <summary>
    /// Label group that shows the raw attribute number.
    /// </summary>
    [SerializeField]
    private GameObject mattrValue;

    [SerializeField]
    private Transform mattrValueTransform;

    [SerializeField]
    private RectTransform mattrValue_RectTransform;

    [SerializeField]
    private CanvasRenderer mattrValue_CanvasRenderer;

    /// <summary>
    /// UpdateView writes attributeValue.ToString() here, so the number appears unrounded, for
    /// example 12.5 shows as 12.5.
    /// </summary>
    [SerializeField]
    private Text mattrValue_Text;


    /// <summary>
    /// Small tip image beside the attribute, held with its transforms, renderer and Image.
    /// </summary>
    [SerializeField]
    private GameObject mincreaseTip1;

    [SerializeField]
    private Transform mincreaseTip1Transform;

    [SerializeField]
    private RectTransform mincreaseTip1_RectTransform;

    [SerializeField]
    private CanvasRenderer mincreaseTip1_CanvasRenderer;

    [SerializeField]
    private Image mincreaseTip1_Image;


    /// <summary>
    /// Container for the three purchase buttons.
    /// </summary>
    [SerializeField]
    private GameObject mbuttons;

    [SerializeField]
    private Transform mbuttonsTransform;

    [SerializeField]
    private RectTransform mbuttons_RectTransform;

    /// <summary>
    /// Grid that places the purchase buttons; because layout groups skip inactive children, the
    /// buttons hidden by UpdateView leave no gap and the remaining ones close up.
    /// </summary>
    [SerializeField]
    private GridLayoutGroup mbuttons_GridLayoutGroup;


    /// <summary>
    /// Gem purchase button object; UpdateView shows it only while the item is not yet owned and its
    /// gem price is above zero.
    /// </summary>
    [SerializeField]
    private GameObject mGemBuy;

    [SerializeField]
    private Transform mGemBuyTransform;

    [SerializeField]
    private RectTransform mGemBuy_RectTransform;

    /// <summary>
    /// Awake sets this button's onClick to OnClickGemBuy.
    /// </summary>
    [SerializeField]
    private CustomButton mGemBuy_CustomButton;


    /// <summary>
    /// Gem icon shown on the gem purchase button.
    /// </summary>
    [SerializeField]
    private GameObject mgemImage;

    [SerializeField]
    private Transform mgemImageTransform;

    [SerializeField]
    private RectTransform mgemImage_RectTransform;

    [SerializeField]
    private CanvasRenderer mgemImage_CanvasRenderer;

    [SerializeField]
    private Image mgemImage_Image;


    /// <summary>
    /// Label group for the gem price.
    /// </summary>
    [SerializeField]
    private GameObject mgemCount;

    [SerializeField]
    private Transform mgemCountTransform;

    [SerializeField]
    private RectTransform mgemCount_RectTransform;

    [SerializeField]
    private CanvasRenderer mgemCount_CanvasRenderer;

    /// <summary>
    /// UpdateView writes the gem price here even while the button is hidden, so the text always
    /// matches the current shop data.
    /// </summary>
    [SerializeField]
    private Text mgemCount_Text;


    /// <summary>
    /// Ads purchase button object; UpdateView shows it only while the item is not yet owned and the
    /// number of required ad views is above zero.
    /// </summary>
    [SerializeField]
    private GameObject mAdsBuy;

    [SerializeField]
    private Transform mAdsBuyTransform;

    [SerializeField]
    private RectTransform mAdsBuy_RectTransform;

    /// <summary>
    /// Awake sets onClick to OnClickAdsBuy and passes the subclass's adsTag through SetAdsTag, so
    /// adsTag must already be valid when Awake runs.
    /// </summary>
    [SerializeField]
    private CustomButton mAdsBuy_CustomButton;


    /// <summary>
    /// Ad icon shown on the ads purchase button.
    /// </summary>
    [SerializeField]
    private GameObject madsImage;

    [SerializeField]
    private Transform madsImageTransform;

    [SerializeField]
    private RectTransform madsImage_RectTransform;

    [SerializeField]
    private CanvasRenderer madsImage_CanvasRenderer;

    [SerializeField]
    private Image madsImage_Image;


    /// <summary>
    /// Label group for the ad progress.
    /// </summary>
    [SerializeField]
    private GameObject madsTimes;

    [SerializeField]
    private Transform madsTimesTransform;

    [SerializeField]
    private RectTransform madsTimes_RectTransform;

    [SerializeField]
    private CanvasRenderer madsTimes_CanvasRenderer;

    /// <summary>
    /// UpdateView writes watched views over required views here: 1 watched of 3 required shows as
    /// 1/3.
    /// </summary>
    [SerializeField]
    private Text madsTimes_Text;


    /// <summary>
    /// Store purchase button object; UpdateView shows it only while the item is not yet owned and
    /// its store product id is not null or empty.
    /// </summary>
    [SerializeField]
    private GameObject mIapBuy;

    [SerializeField]
    private Transform mIapBuyTransform;

    [SerializeField]
    private RectTransform mIapBuy_RectTransform;

    /// <summary>
    /// Awake sets this button's onClick to OnClickIapBuy.
    /// </summary>
    [SerializeField]
    private CustomButton mIapBuy_CustomButton;


    /// <summary>
    /// Label group for the store price.
    /// </summary>
    [SerializeField]
    private GameObject miapPrice;

    [SerializeField]
    private Transform miapPriceTransform;

    [SerializeField]
    private RectTransform miapPrice_RectTransform;

    [SerializeField]
    private CanvasRenderer miapPrice_CanvasRenderer;

    /// <summary>
    /// UpdateView copies the shop data's price string into this text as it is, with no formatting
    /// of its own.
    /// </summary>
    [SerializeField]
    private Text miapPrice_Text;



    /// <summary>
    /// Each cc property below returns its matching private field as it is, with no check; a field
    /// left unassigned in the prefab reads as null here.
    /// </summary>
    public GameObject ccItemChangePanel { get { return this.mItemChangePanel; } }

    public Transform ccItemChangePanelTransform { get { return this.mItemChangePanelTransform; } }

    public RectTransform ccItemChangePanel_RectTransform { get { return this.mItemChangePanel_RectTransform; } }

    public GameObject ccbg { get { return this.mbg; } }

    public Transform ccbgTransform { get { return this.mbgTransform; } }

    public RectTransform ccbg_RectTransform { get { return this.mbg_RectTransform; } }

    public CanvasRenderer ccbg_CanvasRenderer { get { return this.mbg_CanvasRenderer; } }

    public Image ccbg_Image { get { return this.mbg_Image; } }

    public GameObject ccframe { get { return this.mframe; } }

    public Transform ccframeTransform { get { return this.mframeTransform; } }

    public RectTransform ccframe_RectTransform { get { return this.mframe_RectTransform; } }

    public CanvasRenderer ccframe_CanvasRenderer { get { return this.mframe_CanvasRenderer; } }

    public Image ccframe_Image { get { return this.mframe_Image; } }

    public GameObject cctitle { get { return this.mtitle; } }

    public Transform cctitleTransform { get { return this.mtitleTransform; } }

    public RectTransform cctitle_RectTransform { get { return this.mtitle_RectTransform; } }

    public CanvasRenderer cctitle_CanvasRenderer { get { return this.mtitle_CanvasRenderer; } }

    public Text cctitle_Text { get { return this.mtitle_Text; } }

    public GameObject ccclose { get { return this.mclose; } }

    public Transform cccloseTransform { get { return this.mcloseTransform; } }

    public RectTransform ccclose_RectTransform { get { return this.mclose_RectTransform; } }

    public CanvasRenderer ccclose_CanvasRenderer { get { return this.mclose_CanvasRenderer; } }

    public Image ccclose_Image { get { return this.mclose_Image; } }

    public CustomButton ccclose_CustomButton { get { return this.mclose_CustomButton; } }

    public GameObject cctagBox { get { return this.mtagBox; } }

    public Transform cctagBoxTransform { get { return this.mtagBoxTransform; } }

    public RectTransform cctagBox_RectTransform { get { return this.mtagBox_RectTransform; } }

    public GameObject ccdisplayFrame { get { return this.mdisplayFrame; } }

    public Transform ccdisplayFrameTransform { get { return this.mdisplayFrameTransform; } }

    public RectTransform ccdisplayFrame_RectTransform { get { return this.mdisplayFrame_RectTransform; } }

    public CanvasRenderer ccdisplayFrame_CanvasRenderer { get { return this.mdisplayFrame_CanvasRenderer; } }

    public Image ccdisplayFrame_Image { get { return this.mdisplayFrame_Image; } }

    public GameObject cclight { get { return this.mlight; } }

    public Transform cclightTransform { get { return this.mlightTransform; } }

    public RectTransform cclight_RectTransform { get { return this.mlight_RectTransform; } }

    public CanvasRenderer cclight_CanvasRenderer { get { return this.mlight_CanvasRenderer; } }

    public Image cclight_Image { get { return this.mlight_Image; } }

    public DG.Tweening.DOTweenAnimation cclight_DOTweenAnimation { get { return this.mlight_DOTweenAnimation; } }

    public GameObject ccdisplayIcon { get { return this.mdisplayIcon; } }

    public Transform ccdisplayIconTransform { get { return this.mdisplayIconTransform; } }

    public RectTransform ccdisplayIcon_RectTransform { get { return this.mdisplayIcon_RectTransform; } }

    public CanvasRenderer ccdisplayIcon_CanvasRenderer { get { return this.mdisplayIcon_CanvasRenderer; } }

    public Image ccdisplayIcon_Image { get { return this.mdisplayIcon_Image; } }

    public DG.Tweening.DOTweenAnimation ccdisplayIcon_DOTweenAnimation { get { return this.mdisplayIcon_DOTweenAnimation; } }

    public GameObject ccImage { get { return this.mImage; } }

    public Transform ccImageTransform { get { return this.mImageTransform; } }

    public RectTransform ccImage_RectTransform { get { return this.mImage_RectTransform; } }

    public CanvasRenderer ccImage_CanvasRenderer { get { return this.mImage_CanvasRenderer; } }

    public RawImage ccImage_RawImage { get { return this.mImage_RawImage; } }

    public GameObject ccdescription { get { return this.mdescription; } }

    public Transform ccdescriptionTransform { get { return this.mdescriptionTransform; } }

    public RectTransform ccdescription_RectTransform { get { return this.mdescription_RectTransform; } }

    public CanvasRenderer ccdescription_CanvasRenderer { get { return this.mdescription_CanvasRenderer; } }

    public Text ccdescription_Text { get { return this.mdescription_Text; } }

    public GameObject ccattributes { get { return this.mattributes; } }

    public Transform ccattributesTransform { get { return this.mattributesTransform; } }

    public RectTransform ccattributes_RectTransform { get { return this.mattributes_RectTransform; } }

    public GameObject ccattrFill { get { return this.mattrFill; } }

    public Transform ccattrFillTransform { get { return this.mattrFillTransform; } }

    public RectTransform ccattrFill_RectTransform { get { return this.mattrFill_RectTransform; } }

    public CanvasRenderer ccattrFill_CanvasRenderer { get { return this.mattrFill_CanvasRenderer; } }

    public Image ccattrFill_Image { get { return this.mattrFill_Image; } }

    public GameObject ccattrName { get { return this.mattrName; } }

    public Transform ccattrNameTransform { get { return this.mattrNameTransform; } }

    public RectTransform ccattrName_RectTransform { get { return this.mattrName_RectTransform; } }

    public CanvasRenderer ccattrName_CanvasRenderer { get { return this.mattrName_CanvasRenderer; } }

    public Text ccattrName_Text { get { return this.mattrName_Text; } }

    public GameObject ccattrValue { get { return this.mattrValue; } }

    public Transform ccattrValueTransform { get { return this.mattrValueTransform; } }

    public RectTransform ccattrValue_RectTransform { get { return this.mattrValue_RectTransform; } }

    public CanvasRenderer ccattrValue_CanvasRenderer { get { return this.mattrValue_CanvasRenderer; } }

    public Text ccattrValue_Text { get { return this.mattrValue_Text; } }

    public GameObject ccincreaseTip1 { get { return this.mincreaseTip1; } }

    public Transform ccincreaseTip1Transform { get { return this.mincreaseTip1Transform; } }

    public RectTransform ccincreaseTip1_RectTransform { get { return this.mincreaseTip1_RectTransform; } }

    public CanvasRenderer ccincreaseTip1_CanvasRenderer { get { return this.mincreaseTip1_CanvasRenderer; } }

    public Image ccincreaseTip1_Image { get { return this.mincreaseTip1_Image; } }

    public GameObject ccbuttons { get { return this.mbuttons; } }

    public Transform ccbuttonsTransform { get { return this.mbuttonsTransform; } }

    public RectTransform ccbuttons_RectTransform { get { return this.mbuttons_RectTransform; } }

    public GridLayoutGroup ccbuttons_GridLayoutGroup { get { return this.mbuttons_GridLayoutGroup; } }

    public GameObject ccGemBuy { get { return this.mGemBuy; } }

    public Transform ccGemBuyTransform { get { return this.mGemBuyTransform; } }

    public RectTransform ccGemBuy_RectTransform { get { return this.mGemBuy_RectTransform; } }

    public CustomButton ccGemBuy_CustomButton { get { return this.mGemBuy_CustomButton; } }

    public GameObject ccgemImage { get { return this.mgemImage; } }

    public Transform ccgemImageTransform { get { return this.mgemImageTransform; } }

    public RectTransform ccgemImage_RectTransform { get { return this.mgemImage_RectTransform; } }

    public CanvasRenderer ccgemImage_CanvasRenderer { get { return this.mgemImage_CanvasRenderer; } }

    public Image ccgemImage_Image { get { return this.mgemImage_Image; } }

    public GameObject ccgemCount { get { return this.mgemCount; } }

    public Transform ccgemCountTransform { get { return this.mgemCountTransform; } }

    public RectTransform ccgemCount_RectTransform { get { return this.mgemCount_RectTransform; } }

    public CanvasRenderer ccgemCount_CanvasRenderer { get { return this.mgemCount_CanvasRenderer; } }

    public Text ccgemCount_Text { get { return this.mgemCount_Text; } }

    public GameObject ccAdsBuy { get { return this.mAdsBuy; } }

    public Transform ccAdsBuyTransform { get { return this.mAdsBuyTransform; } }

    public RectTransform ccAdsBuy_RectTransform { get { return this.mAdsBuy_RectTransform; } }

    public CustomButton ccAdsBuy_CustomButton { get { return this.mAdsBuy_CustomButton; } }

    public GameObject ccadsImage { get { return this.madsImage; } }

    public Transform ccadsImageTransform { get { return this.madsImageTransform; } }

    public RectTransform ccadsImage_RectTransform { get { return this.madsImage_RectTransform; } }

    public CanvasRenderer ccadsImage_CanvasRenderer { get { return this.madsImage_CanvasRenderer; } }

    public Image ccadsImage_Image { get { return this.madsImage_Image; } }

    public GameObject ccadsTimes { get { return this.madsTimes; } }

    public Transform ccadsTimesTransform { get { return this.madsTimesTransform; } }

    public RectTransform ccadsTimes_RectTransform { get { return this.madsTimes_RectTransform; } }

    public CanvasRenderer ccadsTimes_CanvasRenderer { get { return this.madsTimes_CanvasRenderer; } }

    public Text ccadsTimes_Text { get { return this.madsTimes_Text; } }

    public GameObject ccIapBuy { get { return this.mIapBuy; } }

    public Transform ccIapBuyTransform { get { return this.mIapBuyTransform; } }

    public RectTransform ccIapBuy_RectTransform { get { return this.mIapBuy_RectTransform; } }

    public CustomButton ccIapBuy_CustomButton { get { return this.mIapBuy_CustomButton; } }

    public GameObject cciapPrice { get { return this.miapPrice; } }

    public Transform cciapPriceTransform { get { return this.miapPriceTransform; } }

    public RectTransform cciapPrice_RectTransform { get { return this.miapPrice_RectTransform; } }

    public CanvasRenderer cciapPrice_CanvasRenderer { get { return this.miapPrice_CanvasRenderer; } }

    public Text cciapPrice_Text { get { return this.miapPrice_Text; } }


    /// <summary>
    /// Typed form of Create: the untyped Create instantiates the prefab and returns its
    /// ItemChangePanel component, and this cast throws InvalidCastException when that component is
    /// not a T, so T must match the concrete panel type on the loaded prefab.
    /// </summary>
    public static T Create<T>(Transform parent, System.Action closeCallback) where T : ItemChangePanel
    {
        return (T)Create(parent, closeCallback);
    }
}
