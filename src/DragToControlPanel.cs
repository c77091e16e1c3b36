/*
 * Drives an on-screen drag hint whose static instance is set in Awake and cleared in OnDestroy.
 * Awake starts the panel hidden and fully transparent. Show activates it and restarts the image
 * tween. Hide pauses that tween and fades both the panel and its image out over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ccU3DEngine;

public partial class DragToControlPanel : MonoBehaviour
{
	private GameObject mDragToControlPanel;
	private Transform mDragToControlPanelTransform;
	private RectTransform mDragToControlPanel_RectTransform;
	private CanvasRenderer mDragToControlPanel_CanvasRenderer;
	private Image mDragToControlPanel_Image;
	private CanvasGroup mDragToControlPanel_CanvasGroup;
	private GameObject mImage;
	private Transform mImageTransform;
	private RectTransform mImage_RectTransform;
	private CanvasRenderer mImage_CanvasRenderer;
	private Image mImage_Image;
	private DOTweenAnimation mImage_DOTweenAnimation;
	/// <summary>
	/// Static callers go through this, so only the most recently awakened panel responds.
	/// </summary>
	public static DragToControlPanel instance;
	
	public GameObject ccDragToControlPanel { get { return mDragToControlPanel; } }
	public Transform ccDragToControlPanelTransform { get { return mDragToControlPanelTransform; } }
	public RectTransform ccDragToControlPanel_RectTransform { get { return mDragToControlPanel_RectTransform; } }
	public CanvasRenderer ccDragToControlPanel_CanvasRenderer { get { return mDragToControlPanel_CanvasRenderer; } }
	public Image ccDragToControlPanel_Image { get { return mDragToControlPanel_Image; } }
	public CanvasGroup ccDragToControlPanel_CanvasGroup { get { return mDragToControlPanel_CanvasGroup; } }
	public GameObject ccImage { get { return mImage; } }
	public Transform ccImageTransform { get { return mImageTransform; } }
	public RectTransform ccImage_RectTransform { get { return mImage_RectTransform; } }
	public CanvasRenderer ccImage_CanvasRenderer { get { return mImage_CanvasRenderer; } }
	public Image ccImage_Image { get { return mImage_Image; } }
	public DOTweenAnimation ccImage_DOTweenAnimation { get { return mImage_DOTweenAnimation; } }

	#region API
	public static void Show()
	{
		// Show and Hide are no-ops when no panel exists in the scene.
		if( instance == null )
			return;
		instance.ccDragToControlPanel.SetActive( true );
		// Restarts the tween from its start, including its delay.
		instance.mImage_DOTweenAnimation.DORestart( true );
	}
	
	public static void Hide()
	{
		if( instance == null )
		{
			return;
		}
		instance.mImage_DOTweenAnimation.DOPause();
		// OnHideFinished runs only after the 0.3 second fade finishes.
		instance.mDragToControlPanel_CanvasGroup.DOFade( 0f, 0.3f ).OnComplete( OnHideFinished );
		instance.mImage_Image.DOFade( 0f, 0.3f );
	}
	#endregion

	private void Awake()
	{
		instance = this;
		mImage_DOTweenAnimation = mImage.GetComponent<DOTweenAnimation>();
		mImage_Image.color = new Color( 1f, 1f, 1f, 0f );
		// A CanvasGroup is added if the object lacks one, so later fades always have a target.
		if( mDragToControlPanel_CanvasGroup == null )
			mDragToControlPanel_CanvasGroup = mDragToControlPanel.AddComponent<CanvasGroup>();
		mDragToControlPanel_CanvasGroup.alpha = 0f;
		ccDragToControlPanel.SetActive( false );
	}
	
	private void OnDestroy()
	{
		// Clearing the reference prevents later Show or Hide calls from reaching a destroyed
		// panel.
		instance = null;
	}
}
