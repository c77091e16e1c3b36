/*
 * Shows a short-lived HUD label with a currency icon and a signed amount, anchored over a world
 * object. Show loads a prefab and calls Init, which fills the label and records the target and
 * cameras. Update then moves the label to the target's screen position each frame. A static
 * reference allows only one label at a time: each new one destroys the previous.
 */
using UnityEngine;
using UnityEngine.UI;
using ccU3DEngine;

public class CurrencyTips : MonoBehaviour
{
	private GameObject mCurrencyTips;
	private Transform mCurrencyTipsTransform;
	private RectTransform mCurrencyTips_RectTransform;
	private CanvasGroup mCurrencyTips_CanvasGroup;
	private GameObject mroot;
	private Transform mrootTransform;
	private RectTransform mroot_RectTransform;
	private GameObject micon;
	private Transform miconTransform;
	private RectTransform micon_RectTransform;
	private CanvasRenderer micon_CanvasRenderer;
	private Image micon_Image;
	private GameObject mcount;
	private Transform mcountTransform;
	private RectTransform mcount_RectTransform;
	private CanvasRenderer mcount_CanvasRenderer;
	private Text mcount_Text;
	private Outline mcount_Outline;
	/// <summary>
	/// Shared by all instances; Init replaces it, so it always points at the most recently shown
	/// tip.
	/// </summary>
	private static CurrencyTips sLastCurrencyTips;
	private Transform mTarget;
	private Camera mCanvasCamera;
	private Camera mMainCamera;
	
	public GameObject ccCurrencyTips { get { return mCurrencyTips; } }
	public Transform ccCurrencyTipsTransform { get { return mCurrencyTipsTransform; } }
	public RectTransform ccCurrencyTips_RectTransform { get { return mCurrencyTips_RectTransform; } }
	public CanvasGroup ccCurrencyTips_CanvasGroup { get { return mCurrencyTips_CanvasGroup; } }
	public GameObject ccroot { get { return mroot; } }
	public Transform ccrootTransform { get { return mrootTransform; } }
	public RectTransform ccroot_RectTransform { get { return mroot_RectTransform; } }
	public GameObject ccicon { get { return micon; } }
	public Transform cciconTransform { get { return miconTransform; } }
	public RectTransform ccicon_RectTransform { get { return micon_RectTransform; } }
	public CanvasRenderer ccicon_CanvasRenderer { get { return micon_CanvasRenderer; } }
	public Image ccicon_Image { get { return micon_Image; } }
	public GameObject cccount { get { return mcount; } }
	public Transform cccountTransform { get { return mcountTransform; } }
	public RectTransform cccount_RectTransform { get { return mcount_RectTransform; } }
	public CanvasRenderer cccount_CanvasRenderer { get { return mcount_CanvasRenderer; } }
	public Text cccount_Text { get { return mcount_Text; } }
	public Outline cccount_Outline { get { return mcount_Outline; } }
	
	/// <summary>
	/// The view's root is the CurrencyTips node itself; root holds icon and count.
	/// </summary>
	private void Awake()
	{
		mCurrencyTips = gameObject;
		mCurrencyTipsTransform = transform;
		mCurrencyTips_RectTransform = GetComponent<RectTransform>();
		mCurrencyTips_CanvasGroup = GetComponent<CanvasGroup>();

		// Transform.Find returns null when the child is missing, so the prefab must contain root,
		// root/icon and root/count or the following lines throw.
		mrootTransform = mCurrencyTipsTransform.Find("root");
		mroot = mrootTransform.gameObject;
		mroot_RectTransform = mroot.GetComponent<RectTransform>();

		miconTransform = mrootTransform.Find("icon");
		micon = miconTransform.gameObject;
		micon_RectTransform = micon.GetComponent<RectTransform>();
		micon_CanvasRenderer = micon.GetComponent<CanvasRenderer>();
		micon_Image = micon.GetComponent<Image>();

		mcountTransform = mrootTransform.Find("count");
		mcount = mcountTransform.gameObject;
		mcount_RectTransform = mcount.GetComponent<RectTransform>();
		mcount_CanvasRenderer = mcount.GetComponent<CanvasRenderer>();
		mcount_Text = mcount.GetComponent<Text>();
		mcount_Outline = mcount.GetComponent<Outline>();
	}

	#region API
	public static void Show( int count, Transform target, bool isGem = false )
	{
		// isGem true selects UI_HUD, otherwise UI_HUD_SP; both are loaded as CurrencyTips.
		string id = isGem ? AssetCategoryNames.UI_HUD : AssetCategoryNames.UI_HUD_SP;
		CurrencyTips tips = ccUpdateSelect.self.LoadPrefab( id, typeof(CurrencyTips), false ) as CurrencyTips;
		tips.Init( count, target, GamePlayCameraLogic.self.canvasCamera );
	}
	#endregion

	private void Init( int count, Transform target, Camera canvasCamera )
	{
		// Destroying the older instance before claiming the static slot keeps at most one tip
		// visible.
		if( sLastCurrencyTips != null )
			Destroy( sLastCurrencyTips.gameObject );
		
		sLastCurrencyTips = this;
		cccount_Text.text = count.ToString();
		// The target must carry a CurrencyIcon component; its iconType picks the sprite.
		micon_Image.SetSprite( ccChangeGameUIManager.GetCurrencyIconDataByType( target.GetComponent<CurrencyIcon>().iconType ).sprIcon );
		mTarget = target;
		mCanvasCamera = canvasCamera;
		mMainCamera = GamePlayCameraLogic.self.mainCamera;
		// Amounts above zero get one text and outline colour pair; zero and negatives get the
		// other.
		cccount_Text.color =  count > 0 ? new Color32(0x72, 0x30, 0x08, 0xFF) : new Color32(0xFF, 0x46, 0x46, 0xFF);
		cccount_Outline.effectColor = count > 0 ? new Color32(0xFF, 0xFF, 0xCA, 0xFF) : new Color32(0x88, 0x29, 0x0F, 0xFF);
	}
	
	private void Update()
	{
		// If the target is destroyed or a camera is missing, the tip stops following but keeps its
		// last position.
		if( mTarget != null && mMainCamera != null && mCanvasCamera != null )
			ccUguiUtil.SetScreenPos( mMainCamera.WorldToScreenPoint( mTarget.position ), ccrootTransform, mCanvasCamera.ScreenPointToRay( Vector3.zero ).origin );
			
		// Only the current tip re-centres its layout each frame.
		if( sLastCurrencyTips == this )
		{
			// Example: icon local x = 40 and count width = 60 give root x = -20 and count x = 40/2
			// + (60+14)/2 = 57, so icon and count sit centred around the anchor.
			ccrootTransform.localPosition = new Vector3( -cciconTransform.localPosition.x / 2, ccrootTransform.localPosition.y, ccrootTransform.localPosition.z );
			cccountTransform.localPosition = new Vector3( cciconTransform.localPosition.x / 2 + (ccMathUtil.Round( cccount_RectTransform.sizeDelta.x ) + 14) / 2, cccountTransform.localPosition.y, cccountTransform.localPosition.z );
		}
	}
}
