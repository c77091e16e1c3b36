/*
 * Keeps cached references to a UI panel's objects and components, and rewrites the panel's HP text
 * every frame. Awake calls MapComponent before any Update runs, and each cc property returns
 * whatever the matching private field holds at that moment. Update reads the player's current HP
 * and the map controller's score, then writes both into the text. Show and Hide switch the whole
 * panel on and off.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Scripting;
using DG.Tweening;

public partial class GameSceneBloodGroove : MonoBehaviour
{
	/// <summary>
	/// Read-only access for other scripts. Callers get whatever MapComponent stored in the field.
	/// </summary>
	public GameObject ccGameSceneBloodGroove
	{
		get
		{
			return this.mGameSceneBloodGroove;
		}
	}

	public Transform ccGameSceneBloodGrooveTransform
	{
		get
		{
			return this.mGameSceneBloodGrooveTransform;
		}
	}

	public RectTransform ccGameSceneBloodGroove_RectTransform
	{
		get
		{
			return this.mGameSceneBloodGroove_RectTransform;
		}
	}

	public CanvasGroup ccGameSceneBloodGroove_CanvasGroup
	{
		get
		{
			return this.mGameSceneBloodGroove_CanvasGroup;
		}
	}

	public GameObject ccrootNode
	{
		get
		{
			return this.mrootNode;
		}
	}

	public Transform ccrootNodeTransform
	{
		get
		{
			return this.mrootNodeTransform;
		}
	}

	public RectTransform ccrootNode_RectTransform
	{
		get
		{
			return this.mrootNode_RectTransform;
		}
	}

	public CanvasRenderer ccrootNode_CanvasRenderer
	{
		get
		{
			return this.mrootNode_CanvasRenderer;
		}
	}

	public Image ccrootNode_Image
	{
		get
		{
			return this.mrootNode_Image;
		}
	}

	public GameObject ccHPImage
	{
		get
		{
			return this.mHPImage;
		}
	}

	public Transform ccHPImageTransform
	{
		get
		{
			return this.mHPImageTransform;
		}
	}

	public RectTransform ccHPImage_RectTransform
	{
		get
		{
			return this.mHPImage_RectTransform;
		}
	}

	public CanvasRenderer ccHPImage_CanvasRenderer
	{
		get
		{
			return this.mHPImage_CanvasRenderer;
		}
	}

	public Image ccHPImage_Image
	{
		get
		{
			return this.mHPImage_Image;
		}
	}

	public GameObject ccHP
	{
		get
		{
			return this.mHP;
		}
	}

	public Transform ccHPTransform
	{
		get
		{
			return this.mHPTransform;
		}
	}

	public RectTransform ccHP_RectTransform
	{
		get
		{
			return this.mHP_RectTransform;
		}
	}

	public CanvasRenderer ccHP_CanvasRenderer
	{
		get
		{
			return this.mHP_CanvasRenderer;
		}
	}

	public Text ccHP_Text
	{
		get
		{
			return this.mHP_Text;
		}
	}

	private void Awake()
	{
		// Runs once, before the first Update, so the cached fields are filled before Update writes
		// through mHP_Text.
		this.MapComponent();
	}

	private void Update()
	{
		// Reads a static controller and the public player field every frame. Neither is checked
		// for null, so both must be set before this object becomes active.
		int score = Map1Controller.mapController.ccScore;
		// The score picks a band of 50000. For score 3, lower is 100000 and upper is 150000. For
		// score 0, the band runs from -50000 to 0.
		int lowerBound = score * 50000 - 50000;
		int upperBound = (score + 1) * 50000 - 50000;
		// The text shows the HP, then the lower bound, then the upper bound, with four spaces
		// between each value.
		this.mHP_Text.text = this.player.ccCurrHp.ToString() + "    " + lowerBound.ObtainStringWithComma(-1) + "    " + upperBound.ObtainStringWithComma(-1);
		this.mLastHP = this.player.ccCurrHp;
	}

	public void Show()
	{
		// Deactivating the panel also stops Update from running, so the text is not refreshed
		// while the panel is hidden.
		this.ccGameSceneBloodGroove.SetActive(true);
	}

	public void Hide()
	{
		this.ccGameSceneBloodGroove.SetActive(false);
	}

	private GameObject mGameSceneBloodGroove;

	private Transform mGameSceneBloodGrooveTransform;

	private RectTransform mGameSceneBloodGroove_RectTransform;

	private CanvasGroup mGameSceneBloodGroove_CanvasGroup;

	private GameObject mrootNode;

	private Transform mrootNodeTransform;

	private RectTransform mrootNode_RectTransform;

	private CanvasRenderer mrootNode_CanvasRenderer;

	private Image mrootNode_Image;

	private GameObject mHPImage;

	private Transform mHPImageTransform;

	private RectTransform mHPImage_RectTransform;

	private CanvasRenderer mHPImage_CanvasRenderer;

	private Image mHPImage_Image;

	private GameObject mHP;

	private Transform mHPTransform;

	private RectTransform mHP_RectTransform;

	private CanvasRenderer mHP_CanvasRenderer;

	private Text mHP_Text;

	public Motorcycle player;

	private int mLastHP;
}
