/*
 * Shows a cooldown countdown as a UI fill that follows a Motorcycle on screen. Create instantiates
 * the prefab under the scene's Canvas, and Awake caches its components and hides it by setting the
 * CanvasGroup alpha to 0. Show binds the target and tweens the child image's fill from 1 to 0 over
 * the cooldown, hiding again when the tween ends. LateUpdate then places the widget each frame
 * over a point 2 units above the target.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AttackCooldownTips : MonoBehaviour
{
	private GameObject mAttackCooldownTips;

	private Transform mAttackCooldownTipsTransform;

	private RectTransform mAttackCooldownTips_RectTransform;

	private CanvasRenderer mAttackCooldownTips_CanvasRenderer;

	private Image mAttackCooldownTips_Image;

	private CanvasGroup mAttackCooldownTips_CanvasGroup;

	private GameObject mvalue;

	private Transform mvalueTransform;

	private RectTransform mvalue_RectTransform;

	private CanvasRenderer mvalue_CanvasRenderer;

	private Image mvalue_Image;

	private Motorcycle mTarget;

	private Camera mMainCamera;

	private Camera mUICamera;

	public GameObject ccAttackCooldownTips { get { return this.mAttackCooldownTips; } }

	public Transform ccAttackCooldownTipsTransform { get { return this.mAttackCooldownTipsTransform; } }

	public RectTransform ccAttackCooldownTips_RectTransform { get { return this.mAttackCooldownTips_RectTransform; } }

	public CanvasRenderer ccAttackCooldownTips_CanvasRenderer { get { return this.mAttackCooldownTips_CanvasRenderer; } }

	public Image ccAttackCooldownTips_Image { get { return this.mAttackCooldownTips_Image; } }

	public CanvasGroup ccAttackCooldownTips_CanvasGroup { get { return this.mAttackCooldownTips_CanvasGroup; } }

	public GameObject ccvalue { get { return this.mvalue; } }

	public Transform ccvalueTransform { get { return this.mvalueTransform; } }

	public RectTransform ccvalue_RectTransform { get { return this.mvalue_RectTransform; } }

	public CanvasRenderer ccvalue_CanvasRenderer { get { return this.mvalue_CanvasRenderer; } }

	public Image ccvalue_Image { get { return this.mvalue_Image; } }

	/// <summary>
	/// Built under the race's canvas (the object named Canvas), hidden until Show.
	/// </summary>
	public static AttackCooldownTips Create()
	{
		// Needs an active object named Canvas; GameObject.Find returns null otherwise, and the
		// .transform access throws.
		GameObject go = Instantiate(Resources.Load<GameObject>("Prefabs/UI/AttackCooldownTips"), GameObject.Find("Canvas").transform);
		go.name = "AttackCooldownTips";
		return go.GetComponent<AttackCooldownTips>();
	}

	private void Awake()
	{
		this.mAttackCooldownTips = gameObject;
		this.mAttackCooldownTipsTransform = transform;
		this.mAttackCooldownTips_RectTransform = GetComponent<RectTransform>();
		this.mAttackCooldownTips_CanvasRenderer = GetComponent<CanvasRenderer>();
		this.mAttackCooldownTips_Image = GetComponent<Image>();
		this.mAttackCooldownTips_CanvasGroup = GetComponent<CanvasGroup>();
		// Needs a direct child named value; if none exists, Find returns null and the next line
		// throws.
		this.mvalueTransform = transform.Find("value");
		this.mvalue = this.mvalueTransform.gameObject;
		this.mvalue_RectTransform = this.mvalue.GetComponent<RectTransform>();
		this.mvalue_CanvasRenderer = this.mvalue.GetComponent<CanvasRenderer>();
		this.mvalue_Image = this.mvalue.GetComponent<Image>();
		this.mMainCamera = Camera.main;
		// Hidden by alpha rather than SetActive, so the object stays active and Show only has to
		// set the alpha back.
		this.mAttackCooldownTips_CanvasGroup.alpha = 0f;
	}

	public void Show(float cd, Motorcycle target)
	{
		this.mTarget = target;
		// Stops the previous fill tween so a repeated Show restarts the countdown, and that
		// tween's OnComplete does not fire to hide the new one.
		this.mvalue_Image.DOKill();
		this.mAttackCooldownTips_CanvasGroup.alpha = 1f;
		this.mvalue_Image.fillAmount = 1f;
		// The fill runs down over the cooldown; the tips hide when it is empty.
		this.mvalue_Image.DOFillAmount(0f, cd).OnComplete(() => this.mAttackCooldownTips_CanvasGroup.alpha = 0f);
	}

	private void LateUpdate()
	{
		// The target is never cleared, so tracking continues after the fill ends while the widget
		// is invisible.
		if (this.mTarget == null)
			return;
		// A target at (10, 0, 5) is projected from (10, 2, 5).
		Vector3 screenPoint = this.mMainCamera.WorldToScreenPoint(this.mTarget.transform.position + Vector3.up * 2f);
		Vector2 localPoint;
		// The point is made local to the parent, which is the same space localPosition uses, so it
		// can be assigned directly.
		RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)transform.parent, screenPoint, this.mUICamera, out localPoint);
		this.mAttackCooldownTipsTransform.localPosition = new Vector3(localPoint.x, localPoint.y, 0f);
	}
}
