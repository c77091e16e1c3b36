using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cooldown indicator for an attack, kept over the Motorcycle it belongs to.
/// </summary>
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

	public GameObject ccAttackCooldownTips { get; }

	public Transform ccAttackCooldownTipsTransform { get; }

	public RectTransform ccAttackCooldownTips_RectTransform { get; }

	public CanvasRenderer ccAttackCooldownTips_CanvasRenderer { get; }

	public Image ccAttackCooldownTips_Image { get; }

	public CanvasGroup ccAttackCooldownTips_CanvasGroup { get; }

	public GameObject ccvalue { get; }

	public Transform ccvalueTransform { get; }

	public RectTransform ccvalue_RectTransform { get; }

	public CanvasRenderer ccvalue_CanvasRenderer { get; }

	public Image ccvalue_Image { get; }

	public static AttackCooldownTips Create()
	{
		return null;
	}

	private void Awake()
	{
	}

	/// <summary>
	/// cd is the cooldown time and target is the vehicle the indicator follows.
	/// </summary>
	public void Show(float cd, Motorcycle target)
	{
	}

	/// <summary>
	/// Unity calls LateUpdate after every Update in the frame, so vehicle and camera positions read
	/// here already include this frame's movement.
	/// </summary>
	private void LateUpdate()
	{
	}
}
