/*
 * Builds a settings popup from a prefab, caches its child objects and their components in Awake,
 * and wires each button to a handler: remove ads, restore purchases, redeem, open the agreement
 * pages, reveal the player id, or close. Create instantiates the prefab under a caller's parent
 * and adds the caller's callback to the inherited onClose event. Awake subscribes OnRefreshUI to
 * the static GameManager.onAdsRemoved event, and OnDestroy removes it. OnRefreshUI keeps the
 * no-ads button and the version text in step with game state. It runs once in Awake, after a
 * restore, and on every ads-removed event. The cc properties hand out the cached references
 * read-only.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class SettingPanel : PopupPanel
{
	/// <summary>
	/// Opens the panel (view UIPrefabs/SettingPanel) under parent; closeCallback runs when it closes.
	/// </summary>
	public static void Create(Transform parent, Action closeCallback)
	{
		// The prefab's root must carry a SettingPanel component; otherwise GetComponent on the
		// next line returns null and subscribing throws. Instantiate runs Awake on an active
		// prefab before returning, so the callback is attached after all wiring in Awake is done.
		GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/SettingPanel"), parent);
		// Uses += so the callback joins any handlers already on onClose rather than replacing
		// them; a null callback adds nothing.
		go.GetComponent<SettingPanel>().onClose += closeCallback;
	}

	/// <summary>
	/// Every Find below is relative to the transform found just before it, so the names and nesting
	/// in the prefab must match exactly. A renamed or moved child makes Find return null, and the
	/// following .gameObject access throws. base.Awake runs only after all references are cached
	/// and the first refresh is done.
	/// </summary>
	protected override void Awake()
	{
		// The root holds one direct child, also named SettingPanel, which is the visible popup;
		// the bg and frame children and every later lookup hang off this transform.
		mSettingPanelTransform = transform.Find("SettingPanel");
		mSettingPanel = mSettingPanelTransform.gameObject;
		mSettingPanel_RectTransform = mSettingPanel.GetComponent<RectTransform>();

		mbgTransform = mSettingPanelTransform.Find("bg");
		mbg = mbgTransform.gameObject;
		mbg_RectTransform = mbg.GetComponent<RectTransform>();
		mbg_CanvasRenderer = mbg.GetComponent<CanvasRenderer>();
		mbg_Image = mbg.GetComponent<Image>();

		mframeTransform = mSettingPanelTransform.Find("frame");
		mframe = mframeTransform.gameObject;
		mframe_RectTransform = mframe.GetComponent<RectTransform>();
		mframe_CanvasRenderer = mframe.GetComponent<CanvasRenderer>();
		mframe_Image = mframe.GetComponent<Image>();

		mDashboardNodeTransform = mSettingPanelTransform.Find("DashboardNode");
		mDashboardNode = mDashboardNodeTransform.gameObject;
		mDashboardNode_RectTransform = mDashboardNode.GetComponent<RectTransform>();

		// The three buttons noads, restore and redeem are children of this grid, so the
		// GridLayoutGroup positions them.
		mgridsTransform = mDashboardNodeTransform.Find("grids");
		mgrids = mgridsTransform.gameObject;
		mgrids_RectTransform = mgrids.GetComponent<RectTransform>();
		mgrids_GridLayoutGroup = mgrids.GetComponent<GridLayoutGroup>();

		// When OnRefreshUI deactivates this button, the GridLayoutGroup skips inactive children
		// and lays out the remaining buttons without the gap.
		mnoadsTransform = mgridsTransform.Find("noads");
		mnoads = mnoadsTransform.gameObject;
		mnoads_RectTransform = mnoads.GetComponent<RectTransform>();
		mnoads_CanvasRenderer = mnoads.GetComponent<CanvasRenderer>();
		mnoads_Image = mnoads.GetComponent<Image>();
		mnoads_CustomButton = mnoads.GetComponent<CustomButton>();
		// Each button's onClick gets a private handler once, here; a second Awake on the same
		// instance would not occur, so handlers are never doubled.
		mnoads_CustomButton.onClick += OnClickNoAds;

		// This Image child sits inside the noads button and is shown or hidden along with it.
		mImageTransform = mnoadsTransform.Find("Image");
		mImage = mImageTransform.gameObject;
		mImage_RectTransform = mImage.GetComponent<RectTransform>();
		mImage_CanvasRenderer = mImage.GetComponent<CanvasRenderer>();
		mImage_Image = mImage.GetComponent<Image>();

		mrestoreTransform = mgridsTransform.Find("restore");
		mrestore = mrestoreTransform.gameObject;
		mrestore_RectTransform = mrestore.GetComponent<RectTransform>();
		mrestore_CanvasRenderer = mrestore.GetComponent<CanvasRenderer>();
		mrestore_Image = mrestore.GetComponent<Image>();
		mrestore_CustomButton = mrestore.GetComponent<CustomButton>();
		mrestore_CustomButton.onClick += OnClickRestore;

		mredeemTransform = mgridsTransform.Find("redeem");
		mredeem = mredeemTransform.gameObject;
		mredeem_RectTransform = mredeem.GetComponent<RectTransform>();
		mredeem_CanvasRenderer = mredeem.GetComponent<CanvasRenderer>();
		mredeem_Image = mredeem.GetComponent<Image>();
		mredeem_CustomButton = mredeem.GetComponent<CustomButton>();
		mredeem_CustomButton.onClick += OnClickRedeem;

		// The agreement node groups the two text links, user and privacy; each has a Text, a
		// CustomButton and a UGUIUnderLine on the same object.
		magreementTransform = mSettingPanelTransform.Find("agreement");
		magreement = magreementTransform.gameObject;
		magreement_RectTransform = magreement.GetComponent<RectTransform>();

		muserTransform = magreementTransform.Find("user");
		muser = muserTransform.gameObject;
		muser_RectTransform = muser.GetComponent<RectTransform>();
		muser_CanvasRenderer = muser.GetComponent<CanvasRenderer>();
		muser_Text = muser.GetComponent<Text>();
		muser_CustomButton = muser.GetComponent<CustomButton>();
		muser_UGUIUnderLine = muser.GetComponent<UGUIUnderLine>();
		muser_CustomButton.onClick += OnClickUser;

		mprivacyTransform = magreementTransform.Find("privacy");
		mprivacy = mprivacyTransform.gameObject;
		mprivacy_RectTransform = mprivacy.GetComponent<RectTransform>();
		mprivacy_CanvasRenderer = mprivacy.GetComponent<CanvasRenderer>();
		mprivacy_Text = mprivacy.GetComponent<Text>();
		mprivacy_CustomButton = mprivacy.GetComponent<CustomButton>();
		mprivacy_UGUIUnderLine = mprivacy.GetComponent<UGUIUnderLine>();
		mprivacy_CustomButton.onClick += OnClickPrivacy;

		// The version label is itself a button; its taps feed the hidden player-id counter in
		// OnClickVersion.
		mversionTransform = mSettingPanelTransform.Find("version");
		mversion = mversionTransform.gameObject;
		mversion_RectTransform = mversion.GetComponent<RectTransform>();
		mversion_CanvasRenderer = mversion.GetComponent<CanvasRenderer>();
		mversion_Text = mversion.GetComponent<Text>();
		mversion_CustomButton = mversion.GetComponent<CustomButton>();
		mversion_CustomButton.onClick += OnClickVersion;

		mcloseTransform = mSettingPanelTransform.Find("close");
		mclose = mcloseTransform.gameObject;
		mclose_RectTransform = mclose.GetComponent<RectTransform>();
		mclose_CanvasRenderer = mclose.GetComponent<CanvasRenderer>();
		mclose_Image = mclose.GetComponent<Image>();
		mclose_CustomButton = mclose.GetComponent<CustomButton>();
		// Close is inherited from PopupPanel; it is the path by which onClose callbacks registered
		// in Create get their chance to run.
		mclose_CustomButton.onClick += Close;

		// Subscribing before the first OnRefreshUI call means the panel starts in the current
		// state and also follows any later change.
		GameManager.onAdsRemoved += OnRefreshUI;
		OnRefreshUI();
		base.Awake();
	}

	/// <summary>
	/// The event is static and would otherwise keep a delegate to this destroyed panel; the next
	/// ads-removed event would then touch destroyed objects in OnRefreshUI.
	/// </summary>
	private void OnDestroy()
	{
		GameManager.onAdsRemoved -= OnRefreshUI;
	}

	/// <summary>
	/// The tenth tap on the version in a row shows the player's id (for reports of cheating).
	/// </summary>
	private void OnClickVersion()
	{
		// The counter starts at 0 for each new panel and is reset only on reaching 10. For
		// example, taps 1 to 9 do nothing, tap 10 shows the id and sets the count back to 0, and
		// tap 20 shows it again. Closing and reopening the panel creates a new instance, so the
		// count starts over.
		mClickVersionTimes++;
		if (mClickVersionTimes >= 10)
		{
			mClickVersionTimes = 0;
			OnShowCheating();
		}
	}

	private void OnShowCheating()
	{
		// The text key is filled with the GUID stored in the saved game data, and the result is
		// shown in a message box.
		MessageBox.Create(GameManager.GetText("message_player_id", GameDataManager.GetInstance().gameData.GUID));
	}

	private void OnClickRestore()
	{
		// OnRefreshUI is passed as the callback, so the no-ads button is re-evaluated once the
		// restore reports back.
		GameManager.Restore(OnRefreshUI);
	}

	/// <summary>
	/// A purchase that does not go through gets a message; one that does hides the button (through
	/// onAdsRemoved).
	/// </summary>
	private void OnClickNoAds()
	{
		// The callback handles only failure; on success nothing is done here, because hiding the
		// button depends on the onAdsRemoved subscription made in Awake.
		GameManager.RemoveAds(success =>
		{
			if (!success)
			{
				MessageBox.Create(GameManager.GetText("message_buy_failed"));
			}
		});
	}

	/// <summary>
	/// The user agreement page (game config 6070).
	/// </summary>
	private void OnClickUser()
	{
		// The config string is passed to the platform as a URL as-is; the panel stays open while
		// the page opens.
		Application.OpenURL(GameDataManager.GetInstance().GetGameConfigString(6070));
	}

	/// <summary>
	/// The privacy page (game config 6071).
	/// </summary>
	private void OnClickPrivacy()
	{
		// Same pattern as OnClickUser, with a different config id.
		Application.OpenURL(GameDataManager.GetInstance().GetGameConfigString(6071));
	}

	private void OnClickRedeem()
	{
		// When canRedeem is false the tap is silently ignored; no message is shown.
		if (RedeemBox.canRedeem)
		{
			RedeemBox.Create();
		}
	}

	/// <summary>
	/// The no-ads button shows until ads are removed; the version text shows the build's version.
	/// </summary>
	private void OnRefreshUI()
	{
		// Inactive while hasRemoveAds is true, active otherwise; safe to call repeatedly because
		// SetActive with the current state changes nothing.
		mnoads.SetActive(!GameManager.hasRemoveAds);
		// The text is rebuilt on every refresh from the localized template, filled with
		// Application.version.
		mversion_Text.text = GameManager.GetText("setting_version", Application.version);
	}

	/// <summary>
	/// A new one-element array is built on each read; only the inner panel transform is listed, not
	/// the root or the bg/frame children. The field is set in Awake, so reading this earlier yields
	/// an array holding null.
	/// </summary>
	protected override Transform[] popupTransforms
	{
		get
		{
			return new Transform[] { mSettingPanelTransform };
		}
	}
	/// <summary>
	/// Each cc property returns the matching m field unchanged; all are null until Awake has run.
	/// </summary>
	public GameObject ccSettingPanel {
		get {
			return mSettingPanel;
		}
	}

	public Transform ccSettingPanelTransform {
		get {
			return mSettingPanelTransform;
		}
	}

	public RectTransform ccSettingPanel_RectTransform {
		get {
			return mSettingPanel_RectTransform;
		}
	}

	public GameObject ccbg {
		get {
			return mbg;
		}
	}

	public Transform ccbgTransform {
		get {
			return mbgTransform;
		}
	}

	public RectTransform ccbg_RectTransform {
		get {
			return mbg_RectTransform;
		}
	}

	public CanvasRenderer ccbg_CanvasRenderer {
		get {
			return mbg_CanvasRenderer;
		}
	}

	public Image ccbg_Image {
		get {
			return mbg_Image;
		}
	}

	public GameObject ccframe {
		get {
			return mframe;
		}
	}

	public Transform ccframeTransform {
		get {
			return mframeTransform;
		}
	}

	public RectTransform ccframe_RectTransform {
		get {
			return mframe_RectTransform;
		}
	}

	public CanvasRenderer ccframe_CanvasRenderer {
		get {
			return mframe_CanvasRenderer;
		}
	}

	public Image ccframe_Image {
		get {
			return mframe_Image;
		}
	}

	public GameObject ccDashboardNode {
		get {
			return mDashboardNode;
		}
	}

	public Transform ccDashboardNodeTransform {
		get {
			return mDashboardNodeTransform;
		}
	}

	public RectTransform ccDashboardNode_RectTransform {
		get {
			return mDashboardNode_RectTransform;
		}
	}

	public GameObject ccgrids {
		get {
			return mgrids;
		}
	}

	public Transform ccgridsTransform {
		get {
			return mgridsTransform;
		}
	}

	public RectTransform ccgrids_RectTransform {
		get {
			return mgrids_RectTransform;
		}
	}

	public GridLayoutGroup ccgrids_GridLayoutGroup {
		get {
			return mgrids_GridLayoutGroup;
		}
	}

	public GameObject ccnoads {
		get {
			return mnoads;
		}
	}

	public Transform ccnoadsTransform {
		get {
			return mnoadsTransform;
		}
	}

	public RectTransform ccnoads_RectTransform {
		get {
			return mnoads_RectTransform;
		}
	}

	public CanvasRenderer ccnoads_CanvasRenderer {
		get {
			return mnoads_CanvasRenderer;
		}
	}

	public Image ccnoads_Image {
		get {
			return mnoads_Image;
		}
	}

	public CustomButton ccnoads_CustomButton {
		get {
			return mnoads_CustomButton;
		}
	}

	public GameObject ccImage {
		get {
			return mImage;
		}
	}

	public Transform ccImageTransform {
		get {
			return mImageTransform;
		}
	}

	public RectTransform ccImage_RectTransform {
		get {
			return mImage_RectTransform;
		}
	}

	public CanvasRenderer ccImage_CanvasRenderer {
		get {
			return mImage_CanvasRenderer;
		}
	}

	public Image ccImage_Image {
		get {
			return mImage_Image;
		}
	}

	public GameObject ccrestore {
		get {
			return mrestore;
		}
	}

	public Transform ccrestoreTransform {
		get {
			return mrestoreTransform;
		}
	}

	public RectTransform ccrestore_RectTransform {
		get {
			return mrestore_RectTransform;
		}
	}

	public CanvasRenderer ccrestore_CanvasRenderer {
		get {
			return mrestore_CanvasRenderer;
		}
	}

	public Image ccrestore_Image {
		get {
			return mrestore_Image;
		}
	}

	public CustomButton ccrestore_CustomButton {
		get {
			return mrestore_CustomButton;
		}
	}

	public GameObject ccredeem {
		get {
			return mredeem;
		}
	}

	public Transform ccredeemTransform {
		get {
			return mredeemTransform;
		}
	}

	public RectTransform ccredeem_RectTransform {
		get {
			return mredeem_RectTransform;
		}
	}

	public CanvasRenderer ccredeem_CanvasRenderer {
		get {
			return mredeem_CanvasRenderer;
		}
	}

	public Image ccredeem_Image {
		get {
			return mredeem_Image;
		}
	}

	public CustomButton ccredeem_CustomButton {
		get {
			return mredeem_CustomButton;
		}
	}

	public GameObject ccagreement {
		get {
			return magreement;
		}
	}

	public Transform ccagreementTransform {
		get {
			return magreementTransform;
		}
	}

	public RectTransform ccagreement_RectTransform {
		get {
			return magreement_RectTransform;
		}
	}

	public GameObject ccuser {
		get {
			return muser;
		}
	}

	public Transform ccuserTransform {
		get {
			return muserTransform;
		}
	}

	public RectTransform ccuser_RectTransform {
		get {
			return muser_RectTransform;
		}
	}

	public CanvasRenderer ccuser_CanvasRenderer {
		get {
			return muser_CanvasRenderer;
		}
	}

	public Text ccuser_Text {
		get {
			return muser_Text;
		}
	}

	public CustomButton ccuser_CustomButton {
		get {
			return muser_CustomButton;
		}
	}

	public UGUIUnderLine ccuser_UGUIUnderLine {
		get {
			return muser_UGUIUnderLine;
		}
	}

	public GameObject ccprivacy {
		get {
			return mprivacy;
		}
	}

	public Transform ccprivacyTransform {
		get {
			return mprivacyTransform;
		}
	}

	public RectTransform ccprivacy_RectTransform {
		get {
			return mprivacy_RectTransform;
		}
	}

	public CanvasRenderer ccprivacy_CanvasRenderer {
		get {
			return mprivacy_CanvasRenderer;
		}
	}

	public Text ccprivacy_Text {
		get {
			return mprivacy_Text;
		}
	}

	public CustomButton ccprivacy_CustomButton {
		get {
			return mprivacy_CustomButton;
		}
	}

	public UGUIUnderLine ccprivacy_UGUIUnderLine {
		get {
			return mprivacy_UGUIUnderLine;
		}
	}

	public GameObject ccversion {
		get {
			return mversion;
		}
	}

	public Transform ccversionTransform {
		get {
			return mversionTransform;
		}
	}

	public RectTransform ccversion_RectTransform {
		get {
			return mversion_RectTransform;
		}
	}

	public CanvasRenderer ccversion_CanvasRenderer {
		get {
			return mversion_CanvasRenderer;
		}
	}

	public Text ccversion_Text {
		get {
			return mversion_Text;
		}
	}

	public CustomButton ccversion_CustomButton {
		get {
			return mversion_CustomButton;
		}
	}

	public GameObject ccclose {
		get {
			return mclose;
		}
	}

	public Transform cccloseTransform {
		get {
			return mcloseTransform;
		}
	}

	public RectTransform ccclose_RectTransform {
		get {
			return mclose_RectTransform;
		}
	}

	public CanvasRenderer ccclose_CanvasRenderer {
		get {
			return mclose_CanvasRenderer;
		}
	}

	public Image ccclose_Image {
		get {
			return mclose_Image;
		}
	}

	public CustomButton ccclose_CustomButton {
		get {
			return mclose_CustomButton;
		}
	}

	/// <summary>
	/// Empty; all setup happens in Awake, since Unity creates this component itself rather than
	/// through this constructor.
	/// </summary>
	public SettingPanel()
	{
	}

	/// <summary>
	/// Every field from here to the button references is assigned once in Awake and never
	/// reassigned.
	/// </summary>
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
	/// Counts taps on the version label for OnClickVersion; it stays within 0 to 9 between calls.
	/// </summary>
	private int mClickVersionTimes;
}
