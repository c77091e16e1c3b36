/*
 * Caches references to a shop item's tag widgets and shows the tags that fit the assigned shop
 * data. Create instantiates the prefab under a parent, and Awake walks the fixed child hierarchy
 * once to fill the private fields. The cc-prefixed properties hand those cached objects and
 * components out read-only. Assigning shopData first hides both tag groups, then turns on the
 * weapon group or the motorcycle capacity group depending on the runtime type. The setter depends
 * on Awake having run, because it works only through the cached fields.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// One field and one getter exist per cached object or component, grouped by child: the root,
/// weaponTag, remoteTag, Image, multipleTag, capacityTag, capacityDes and capacityIcon.
/// </summary>
public class ShopTagBox : MonoBehaviour {
	/// <summary>
	/// These fields are written only in Awake. Each is null until Awake runs, and a component field
	/// stays null if its object lacks that component.
	/// </summary>
	private GameObject mShopTagBox;
	private Transform mShopTagBoxTransform;
	private RectTransform mShopTagBox_RectTransform;
	private GameObject mweaponTag;
	private Transform mweaponTagTransform;
	private RectTransform mweaponTag_RectTransform;
	private GridLayoutGroup mweaponTag_GridLayoutGroup;
	private GameObject mremoteTag;
	private Transform mremoteTagTransform;
	private RectTransform mremoteTag_RectTransform;
	private CanvasRenderer mremoteTag_CanvasRenderer;
	private Image mremoteTag_Image;
	private Shadow mremoteTag_Shadow;
	private GameObject mImage;
	private Transform mImageTransform;
	private RectTransform mImage_RectTransform;
	private CanvasRenderer mImage_CanvasRenderer;
	private Image mImage_Image;
	private DOTweenAnimation mImage_DOTweenAnimation;
	private GameObject mmultipleTag;
	private Transform mmultipleTagTransform;
	private RectTransform mmultipleTag_RectTransform;
	private CanvasRenderer mmultipleTag_CanvasRenderer;
	private Image mmultipleTag_Image;
	private Shadow mmultipleTag_Shadow;
	private GameObject mcapacityTag;
	private Transform mcapacityTagTransform;
	private RectTransform mcapacityTag_RectTransform;
	private CanvasRenderer mcapacityTag_CanvasRenderer;
	private Image mcapacityTag_Image;
	private Shadow mcapacityTag_Shadow;
	private GameObject mcapacityDes;
	private Transform mcapacityDesTransform;
	private RectTransform mcapacityDes_RectTransform;
	private CanvasRenderer mcapacityDes_CanvasRenderer;
	private Text mcapacityDes_Text;
	private GameObject mcapacityIcon;
	private Transform mcapacityIconTransform;
	private RectTransform mcapacityIcon_RectTransform;
	private CanvasRenderer mcapacityIcon_CanvasRenderer;
	private Image mcapacityIcon_Image;

	/// <summary>
	/// Every cc property only returns its matching field, so callers share the cached references
	/// rather than calling Find or GetComponent again.
	/// </summary>
	public GameObject ccShopTagBox {
		get {
			return this.mShopTagBox;
		}
	}

	public Transform ccShopTagBoxTransform {
		get {
			return this.mShopTagBoxTransform;
		}
	}

	public RectTransform ccShopTagBox_RectTransform {
		get {
			return this.mShopTagBox_RectTransform;
		}
	}

	public GameObject ccweaponTag {
		get {
			return this.mweaponTag;
		}
	}

	public Transform ccweaponTagTransform {
		get {
			return this.mweaponTagTransform;
		}
	}

	public RectTransform ccweaponTag_RectTransform {
		get {
			return this.mweaponTag_RectTransform;
		}
	}

	public GridLayoutGroup ccweaponTag_GridLayoutGroup {
		get {
			return this.mweaponTag_GridLayoutGroup;
		}
	}

	public GameObject ccremoteTag {
		get {
			return this.mremoteTag;
		}
	}

	public Transform ccremoteTagTransform {
		get {
			return this.mremoteTagTransform;
		}
	}

	public RectTransform ccremoteTag_RectTransform {
		get {
			return this.mremoteTag_RectTransform;
		}
	}

	public CanvasRenderer ccremoteTag_CanvasRenderer {
		get {
			return this.mremoteTag_CanvasRenderer;
		}
	}

	public Image ccremoteTag_Image {
		get {
			return this.mremoteTag_Image;
		}
	}

	public Shadow ccremoteTag_Shadow {
		get {
			return this.mremoteTag_Shadow;
		}
	}

	public GameObject ccImage {
		get {
			return this.mImage;
		}
	}

	public Transform ccImageTransform {
		get {
			return this.mImageTransform;
		}
	}

	public RectTransform ccImage_RectTransform {
		get {
			return this.mImage_RectTransform;
		}
	}

	public CanvasRenderer ccImage_CanvasRenderer {
		get {
			return this.mImage_CanvasRenderer;
		}
	}

	public Image ccImage_Image {
		get {
			return this.mImage_Image;
		}
	}

	public DOTweenAnimation ccImage_DOTweenAnimation {
		get {
			return this.mImage_DOTweenAnimation;
		}
	}

	public GameObject ccmultipleTag {
		get {
			return this.mmultipleTag;
		}
	}

	public Transform ccmultipleTagTransform {
		get {
			return this.mmultipleTagTransform;
		}
	}

	public RectTransform ccmultipleTag_RectTransform {
		get {
			return this.mmultipleTag_RectTransform;
		}
	}

	public CanvasRenderer ccmultipleTag_CanvasRenderer {
		get {
			return this.mmultipleTag_CanvasRenderer;
		}
	}

	public Image ccmultipleTag_Image {
		get {
			return this.mmultipleTag_Image;
		}
	}

	public Shadow ccmultipleTag_Shadow {
		get {
			return this.mmultipleTag_Shadow;
		}
	}

	public GameObject cccapacityTag {
		get {
			return this.mcapacityTag;
		}
	}

	public Transform cccapacityTagTransform {
		get {
			return this.mcapacityTagTransform;
		}
	}

	public RectTransform cccapacityTag_RectTransform {
		get {
			return this.mcapacityTag_RectTransform;
		}
	}

	public CanvasRenderer cccapacityTag_CanvasRenderer {
		get {
			return this.mcapacityTag_CanvasRenderer;
		}
	}

	public Image cccapacityTag_Image {
		get {
			return this.mcapacityTag_Image;
		}
	}

	public Shadow cccapacityTag_Shadow {
		get {
			return this.mcapacityTag_Shadow;
		}
	}

	public GameObject cccapacityDes {
		get {
			return this.mcapacityDes;
		}
	}

	public Transform cccapacityDesTransform {
		get {
			return this.mcapacityDesTransform;
		}
	}

	public RectTransform cccapacityDes_RectTransform {
		get {
			return this.mcapacityDes_RectTransform;
		}
	}

	public CanvasRenderer cccapacityDes_CanvasRenderer {
		get {
			return this.mcapacityDes_CanvasRenderer;
		}
	}

	public Text cccapacityDes_Text {
		get {
			return this.mcapacityDes_Text;
		}
	}

	public GameObject cccapacityIcon {
		get {
			return this.mcapacityIcon;
		}
	}

	public Transform cccapacityIconTransform {
		get {
			return this.mcapacityIconTransform;
		}
	}

	public RectTransform cccapacityIcon_RectTransform {
		get {
			return this.mcapacityIcon_RectTransform;
		}
	}

	public CanvasRenderer cccapacityIcon_CanvasRenderer {
		get {
			return this.mcapacityIcon_CanvasRenderer;
		}
	}

	public Image cccapacityIcon_Image {
		get {
			return this.mcapacityIcon_Image;
		}
	}

	/// <summary>
	/// This is the usual way to build the box. Because Awake runs during Instantiate for an active
	/// prefab, the returned component is ready for shopData to be set.
	/// </summary>
	public static ShopTagBox Create (Transform parent) {
		// The prefab is loaded by path from a Resources folder. If nothing is found there,
		// Resources.Load returns null and Instantiate throws.
		GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/ShopTagBox"), parent);
		// This returns null if the prefab root has no ShopTagBox component.
		return go.GetComponent<ShopTagBox>();
	}

	/// <summary>
	/// The lookups rely on a fixed hierarchy. weaponTag and capacityTag sit under the root,
	/// remoteTag and multipleTag under weaponTag, Image under remoteTag, and capacityDes and
	/// capacityIcon under capacityTag.
	/// </summary>
	private void Awake () {
		mShopTagBox = gameObject;
		mShopTagBoxTransform = transform;
		mShopTagBox_RectTransform = mShopTagBox.GetComponent<RectTransform>();

		// Transform.Find searches only direct children by name. A renamed or moved child makes it
		// return null, and the following .gameObject then throws.
		mweaponTagTransform = mShopTagBoxTransform.Find("weaponTag");
		mweaponTag = mweaponTagTransform.gameObject;
		mweaponTag_RectTransform = mweaponTag.GetComponent<RectTransform>();
		mweaponTag_GridLayoutGroup = mweaponTag.GetComponent<GridLayoutGroup>();

		// The search starts from weaponTag, not the root, so remoteTag has to stay nested inside
		// the weapon group.
		mremoteTagTransform = mweaponTagTransform.Find("remoteTag");
		mremoteTag = mremoteTagTransform.gameObject;
		mremoteTag_RectTransform = mremoteTag.GetComponent<RectTransform>();
		mremoteTag_CanvasRenderer = mremoteTag.GetComponent<CanvasRenderer>();
		mremoteTag_Image = mremoteTag.GetComponent<Image>();
		mremoteTag_Shadow = mremoteTag.GetComponent<Shadow>();

		// Image is found one level deeper, under remoteTag. It is the only cached object that
		// carries a DOTweenAnimation.
		mImageTransform = mremoteTagTransform.Find("Image");
		mImage = mImageTransform.gameObject;
		mImage_RectTransform = mImage.GetComponent<RectTransform>();
		mImage_CanvasRenderer = mImage.GetComponent<CanvasRenderer>();
		mImage_Image = mImage.GetComponent<Image>();
		mImage_DOTweenAnimation = mImage.GetComponent<DOTweenAnimation>();

		// multipleTag is a sibling of remoteTag under weaponTag. Both are shown or hidden
		// separately inside that one group.
		mmultipleTagTransform = mweaponTagTransform.Find("multipleTag");
		mmultipleTag = mmultipleTagTransform.gameObject;
		mmultipleTag_RectTransform = mmultipleTag.GetComponent<RectTransform>();
		mmultipleTag_CanvasRenderer = mmultipleTag.GetComponent<CanvasRenderer>();
		mmultipleTag_Image = mmultipleTag.GetComponent<Image>();
		mmultipleTag_Shadow = mmultipleTag.GetComponent<Shadow>();

		// The capacity group hangs straight off the root, so it can be visible while the weapon
		// group is hidden.
		mcapacityTagTransform = mShopTagBoxTransform.Find("capacityTag");
		mcapacityTag = mcapacityTagTransform.gameObject;
		mcapacityTag_RectTransform = mcapacityTag.GetComponent<RectTransform>();
		mcapacityTag_CanvasRenderer = mcapacityTag.GetComponent<CanvasRenderer>();
		mcapacityTag_Image = mcapacityTag.GetComponent<Image>();
		mcapacityTag_Shadow = mcapacityTag.GetComponent<Shadow>();

		// capacityDes holds the Text that the shopData setter fills with the capacity description.
		mcapacityDesTransform = mcapacityTagTransform.Find("capacityDes");
		mcapacityDes = mcapacityDesTransform.gameObject;
		mcapacityDes_RectTransform = mcapacityDes.GetComponent<RectTransform>();
		mcapacityDes_CanvasRenderer = mcapacityDes.GetComponent<CanvasRenderer>();
		mcapacityDes_Text = mcapacityDes.GetComponent<Text>();

		// capacityIcon holds the Image whose sprite the shopData setter replaces for each
		// motorcycle.
		mcapacityIconTransform = mcapacityTagTransform.Find("capacityIcon");
		mcapacityIcon = mcapacityIconTransform.gameObject;
		mcapacityIcon_RectTransform = mcapacityIcon.GetComponent<RectTransform>();
		mcapacityIcon_CanvasRenderer = mcapacityIcon.GetComponent<CanvasRenderer>();
		mcapacityIcon_Image = mcapacityIcon.GetComponent<Image>();
	}

	/// <summary>
	/// Hides every tag, as for no item.
	/// </summary>
	public void HideAll () {
		// Only the two group roots are turned off. The children inside keep their own active state
		// until the next assignment sets them again.
		mweaponTag.SetActive(false);
		mcapacityTag.SetActive(false);
	}

	/// <summary>
	/// shopData
	/// ShopDataを設定.
	/// </summary>
	public ShopData shopData {
		// The property has only a setter, so the value is never stored. Each assignment rebuilds
		// the visible state from scratch.
		set {
			// Clearing both groups first means a value that is neither type, including null,
			// leaves everything hidden. It also stops tags from a previous item from carrying
			// over.
			HideAll();
			// With `as`, a null value or a value of another type gives null here instead of
			// throwing.
			ShopDataWeapon weapon = value as ShopDataWeapon;
			if (weapon != null) {
				// A weapon shows its tag group: ranged ("remote") and hitting several targets.
				mweaponTag.SetActive(true);
				// This is set on every weapon assignment, so a melee weapon shown after a ranged
				// one turns the remote tag back off.
				mremoteTag.SetActive(weapon.template.type == Common.WeaponType.kRanged);
				mmultipleTag.SetActive(weapon.template.attackMultipleTargets);
			}
			// The motorcycle check is a separate if, not an else, and runs after the weapon
			// branch.
			ShopDataMotorcycle motorcycle = value as ShopDataMotorcycle;
			// A motorcycle whose capacity is kNone shows no tag at all, because HideAll has
			// already hidden the group.
			if (motorcycle != null && motorcycle.template.capacity != MotorCapacity.kNone) {
				// A motorcycle with a capacity shows its icon and what it does for how long.
				mcapacityTag.SetActive(true);
				// The icon path comes from the template. If no sprite exists at that path,
				// Resources.Load returns null and the Image is left without a sprite.
				mcapacityIcon_Image.sprite = Resources.Load<Sprite>(motorcycle.template.capacityIcon);
				// Concatenating the enum appends its name, so the lookup key is "capacity_"
				// followed by that name. The capacity duration is passed to GameManager.GetText
				// along with the key.
				mcapacityDes_Text.text = GameManager.GetText("capacity_" + motorcycle.template.capacity, motorcycle.template.capacityDuration);
			}
		}
	}
}
