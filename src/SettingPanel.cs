using System;
using UnityEngine;
using UnityEngine.UI;
public class SettingPanel : PopupPanel
{
	public static void Create(Transform parent, Action closeCallback)
	{
	}

	/// <summary>
	/// This overrides PopupPanel's Awake, so whatever setup PopupPanel does there runs only if this
	/// method calls base.Awake().
	/// </summary>
	protected override void Awake()
	{
	}

	/// <summary>
	/// Unity calls OnDestroy by name even though it is private, so renaming it or changing its
	/// signature makes it stop running without any error.
	/// </summary>
	private void OnDestroy()
	{
	}

	private void OnClickVersion()
	{
	}

	private void OnShowCheating()
	{
	}

	private void OnClickRestore()
	{
	}

	private void OnClickNoAds()
	{
	}

	private void OnClickUser()
	{
	}

	private void OnClickPrivacy()
	{
	}

	private void OnClickRedeem()
	{
	}

	private void OnRefreshUI()
	{
	}
	public GameObject ccSettingPanel {
		get {
			return null;
		}
	}

	public Transform ccSettingPanelTransform {
		get {
			return null;
		}
	}

	public RectTransform ccSettingPanel_RectTransform {
		get {
			return null;
		}
	}

	public GameObject ccbg {
		get {
			return null;
		}
	}

	public Transform ccbgTransform {
		get {
			return null;
		}
	}

	public RectTransform ccbg_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccbg_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccbg_Image {
		get {
			return null;
		}
	}

	public GameObject ccframe {
		get {
			return null;
		}
	}

	public Transform ccframeTransform {
		get {
			return null;
		}
	}

	public RectTransform ccframe_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccframe_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccframe_Image {
		get {
			return null;
		}
	}

	public GameObject ccDashboardNode {
		get {
			return null;
		}
	}

	public Transform ccDashboardNodeTransform {
		get {
			return null;
		}
	}

	public RectTransform ccDashboardNode_RectTransform {
		get {
			return null;
		}
	}

	public GameObject ccgrids {
		get {
			return null;
		}
	}

	public Transform ccgridsTransform {
		get {
			return null;
		}
	}

	public RectTransform ccgrids_RectTransform {
		get {
			return null;
		}
	}

	public GridLayoutGroup ccgrids_GridLayoutGroup {
		get {
			return null;
		}
	}

	public GameObject ccnoads {
		get {
			return null;
		}
	}

	public Transform ccnoadsTransform {
		get {
			return null;
		}
	}

	public RectTransform ccnoads_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccnoads_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccnoads_Image {
		get {
			return null;
		}
	}

	public CustomButton ccnoads_CustomButton {
		get {
			return null;
		}
	}

	public GameObject ccImage {
		get {
			return null;
		}
	}

	public Transform ccImageTransform {
		get {
			return null;
		}
	}

	public RectTransform ccImage_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccImage_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccImage_Image {
		get {
			return null;
		}
	}

	public GameObject ccrestore {
		get {
			return null;
		}
	}

	public Transform ccrestoreTransform {
		get {
			return null;
		}
	}

	public RectTransform ccrestore_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccrestore_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccrestore_Image {
		get {
			return null;
		}
	}

	public CustomButton ccrestore_CustomButton {
		get {
			return null;
		}
	}

	public GameObject ccredeem {
		get {
			return null;
		}
	}

	public Transform ccredeemTransform {
		get {
			return null;
		}
	}

	public RectTransform ccredeem_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccredeem_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccredeem_Image {
		get {
			return null;
		}
	}

	public CustomButton ccredeem_CustomButton {
		get {
			return null;
		}
	}

	public GameObject ccagreement {
		get {
			return null;
		}
	}

	public Transform ccagreementTransform {
		get {
			return null;
		}
	}

	public RectTransform ccagreement_RectTransform {
		get {
			return null;
		}
	}

	public GameObject ccuser {
		get {
			return null;
		}
	}

	public Transform ccuserTransform {
		get {
			return null;
		}
	}

	public RectTransform ccuser_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccuser_CanvasRenderer {
		get {
			return null;
		}
	}

	public Text ccuser_Text {
		get {
			return null;
		}
	}

	public CustomButton ccuser_CustomButton {
		get {
			return null;
		}
	}

	public UGUIUnderLine ccuser_UGUIUnderLine {
		get {
			return null;
		}
	}

	public GameObject ccprivacy {
		get {
			return null;
		}
	}

	public Transform ccprivacyTransform {
		get {
			return null;
		}
	}

	public RectTransform ccprivacy_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccprivacy_CanvasRenderer {
		get {
			return null;
		}
	}

	public Text ccprivacy_Text {
		get {
			return null;
		}
	}

	public CustomButton ccprivacy_CustomButton {
		get {
			return null;
		}
	}

	public UGUIUnderLine ccprivacy_UGUIUnderLine {
		get {
			return null;
		}
	}

	public GameObject ccversion {
		get {
			return null;
		}
	}

	public Transform ccversionTransform {
		get {
			return null;
		}
	}

	public RectTransform ccversion_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccversion_CanvasRenderer {
		get {
			return null;
		}
	}

	public Text ccversion_Text {
		get {
			return null;
		}
	}

	public CustomButton ccversion_CustomButton {
		get {
			return null;
		}
	}

	public GameObject ccclose {
		get {
			return null;
		}
	}

	public Transform cccloseTransform {
		get {
			return null;
		}
	}

	public RectTransform ccclose_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccclose_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccclose_Image {
		get {
			return null;
		}
	}

	public CustomButton ccclose_CustomButton {
		get {
			return null;
		}
	}

	public SettingPanel()
	{
	}

	private GameObject mSettingPanel;

	private Transform mSettingPanelTransform;

	private RectTransform mSettingPanel_RectTransform;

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

	private GameObject mDashboardNode;

	private Transform mDashboardNodeTransform;

	private RectTransform mDashboardNode_RectTransform;

	private GameObject mgrids;

	private Transform mgridsTransform;

	private RectTransform mgrids_RectTransform;

	private GridLayoutGroup mgrids_GridLayoutGroup;

	private GameObject mnoads;

	private Transform mnoadsTransform;

	private RectTransform mnoads_RectTransform;

	private CanvasRenderer mnoads_CanvasRenderer;

	private Image mnoads_Image;

	private CustomButton mnoads_CustomButton;

	private GameObject mImage;

	private Transform mImageTransform;

	private RectTransform mImage_RectTransform;

	private CanvasRenderer mImage_CanvasRenderer;

	private Image mImage_Image;

	private GameObject mrestore;

	private Transform mrestoreTransform;

	private RectTransform mrestore_RectTransform;

	private CanvasRenderer mrestore_CanvasRenderer;

	private Image mrestore_Image;

	private CustomButton mrestore_CustomButton;

	private GameObject mredeem;

	private Transform mredeemTransform;

	private RectTransform mredeem_RectTransform;

	private CanvasRenderer mredeem_CanvasRenderer;

	private Image mredeem_Image;

	private CustomButton mredeem_CustomButton;

	private GameObject magreement;

	private Transform magreementTransform;

	private RectTransform magreement_RectTransform;

	private GameObject muser;

	private Transform muserTransform;

	private RectTransform muser_RectTransform;

	private CanvasRenderer muser_CanvasRenderer;

	private Text muser_Text;

	private CustomButton muser_CustomButton;

	private UGUIUnderLine muser_UGUIUnderLine;

	private GameObject mprivacy;

	private Transform mprivacyTransform;

	private RectTransform mprivacy_RectTransform;

	private CanvasRenderer mprivacy_CanvasRenderer;

	private Text mprivacy_Text;

	private CustomButton mprivacy_CustomButton;

	private UGUIUnderLine mprivacy_UGUIUnderLine;

	private GameObject mversion;

	private Transform mversionTransform;

	private RectTransform mversion_RectTransform;

	private CanvasRenderer mversion_CanvasRenderer;

	private Text mversion_Text;

	private CustomButton mversion_CustomButton;

	private GameObject mclose;

	private Transform mcloseTransform;

	private RectTransform mclose_RectTransform;

	private CanvasRenderer mclose_CanvasRenderer;

	private Image mclose_Image;

	private CustomButton mclose_CustomButton;

	/// <summary>
	/// An int field with no initializer starts at 0, so each new SettingPanel instance begins its
	/// count at zero and does not carry one over from an earlier panel.
	/// </summary>
	private int mClickVersionTimes;
}
