/*
 * Shows a timed on-screen tip through one static entry point. Show fills in the text, position and
 * font size of the most recently awakened instance, fades its background image in, and then plays
 * the DOTween animation on the text. When that animation finishes, a listener added in Awake hides
 * the text and restores the alpha values Show expects, so the same tip can be shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Tips : MonoBehaviour
{
	public GameObject ccTips { get; }

	public Transform ccTipsTransform { get; }

	public RectTransform ccTips_RectTransform { get; }

	public CanvasRenderer ccTips_CanvasRenderer { get; }

	public Image ccTips_Image { get; }

	public CanvasGroup ccTips_CanvasGroup { get; }

	public Canvas ccTips_Canvas { get; }

	public GameObject ccText { get; }

	public Transform ccTextTransform { get; }

	public RectTransform ccText_RectTransform { get; }

	public CanvasRenderer ccText_CanvasRenderer { get; }

	public Text ccText_Text { get; }

	public Shadow ccText_Shadow { get; }

	/// <summary>
	/// Does nothing when no instance is registered. posY sets only the vertical anchored position,
	/// and x is always 0. duration is the background fade time, not how long the text stays
	/// visible.
	/// </summary>
	public static void Show(string text, float posY = 500f, int fontSize = 32, float duration = 2f)
	{
		if (Tips.sLastTips != null)
		{
			Tips.sLastTips.mText.SetActive(true);
			Tips.sLastTips.mText_Text.text = text;
			Tips.sLastTips.mTips_RectTransform.anchoredPosition = new Vector2(0f, posY);
			Tips.sLastTips.mText_Text.fontSize = fontSize;
			// Fades the background in over duration seconds; the text animation starts only after that.
			Tips.sLastTips.mTips_Image.DOFade(1f, duration).OnComplete(() =>
			{
				DOTweenAnimation textAnimation = Tips.sLastTips.mText.GetComponent<DOTweenAnimation>();
				// The tween is created right before it is played, so each Show runs the animation
				// again.
				textAnimation.CreateTween();
				textAnimation.DOPlay();
			});
		}
	}

	private void Awake()
	{
		// The latest Tips to wake is the one Show uses.
		Tips.sLastTips = this;

		// Expects a child named Tips that has a child named Text. If either is missing, Find
		// returns null and the following lines throw.
		mTipsTransform = transform.Find("Tips");
		mTips = mTipsTransform.gameObject;
		mTips_RectTransform = mTips.GetComponent<RectTransform>();
		mTips_CanvasRenderer = mTips.GetComponent<CanvasRenderer>();
		mTips_Image = mTips.GetComponent<Image>();
		mTips_CanvasGroup = mTips.GetComponent<CanvasGroup>();
		mTips_Canvas = mTips.GetComponent<Canvas>();

		mTextTransform = mTipsTransform.Find("Text");
		mText = mTextTransform.gameObject;
		mText_RectTransform = mText.GetComponent<RectTransform>();
		mText_CanvasRenderer = mText.GetComponent<CanvasRenderer>();
		mText_Text = mText.GetComponent<Text>();
		mText_Shadow = mText.GetComponent<Shadow>();

		// Once the text's animation has played, the tip is hidden and made ready for the next Show.
		mText.GetComponent<DOTweenAnimation>().onComplete.AddListener(() =>
		{
			mText.SetActive(false);
			// Text alpha returns to 1 and background alpha to 0, so the next DOFade starts from
			// fully transparent.
			mText_Text.color = new Color(mText_Text.color.r, mText_Text.color.g, mText_Text.color.b, 1f);
			mTips_Image.color = new Color(mTips_Image.color.r, mTips_Image.color.g, mTips_Image.color.b, 0f);
		});
	}

	private void OnDestroy()
	{
		// After this, Show finds no instance and does nothing.
		Tips.sLastTips = null;
	}

	private GameObject mTips;

	private Transform mTipsTransform;

	private RectTransform mTips_RectTransform;

	private CanvasRenderer mTips_CanvasRenderer;

	private Image mTips_Image;

	private CanvasGroup mTips_CanvasGroup;

	private Canvas mTips_Canvas;

	private GameObject mText;

	private Transform mTextTransform;

	private RectTransform mText_RectTransform;

	private CanvasRenderer mText_CanvasRenderer;

	private Text mText_Text;

	private Shadow mText_Shadow;

	/// <summary>
	/// Set in Awake, cleared in OnDestroy and read only by Show.
	/// </summary>
	private static Tips sLastTips;
}
