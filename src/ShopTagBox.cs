using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Shop tag box widget. Each child element (weapon, remote, image, multiple and capacity tags,
/// capacity text and icon) is kept as its GameObject, its Transform and its UI components, and each
/// group has a matching read-only cc property.
/// </summary>
public class ShopTagBox : MonoBehaviour {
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
	/// <summary>
	/// Only the Image child carries a DOTween Pro animation next to its Image component.
	/// </summary>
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

	public GameObject ccShopTagBox {
		get {
			return null;
		}
	}

	public Transform ccShopTagBoxTransform {
		get {
			return null;
		}
	}

	public RectTransform ccShopTagBox_RectTransform {
		get {
			return null;
		}
	}

	public GameObject ccweaponTag {
		get {
			return null;
		}
	}

	public Transform ccweaponTagTransform {
		get {
			return null;
		}
	}

	public RectTransform ccweaponTag_RectTransform {
		get {
			return null;
		}
	}

	public GridLayoutGroup ccweaponTag_GridLayoutGroup {
		get {
			return null;
		}
	}

	public GameObject ccremoteTag {
		get {
			return null;
		}
	}

	public Transform ccremoteTagTransform {
		get {
			return null;
		}
	}

	public RectTransform ccremoteTag_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccremoteTag_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccremoteTag_Image {
		get {
			return null;
		}
	}

	public Shadow ccremoteTag_Shadow {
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

	public DOTweenAnimation ccImage_DOTweenAnimation {
		get {
			return null;
		}
	}

	public GameObject ccmultipleTag {
		get {
			return null;
		}
	}

	public Transform ccmultipleTagTransform {
		get {
			return null;
		}
	}

	public RectTransform ccmultipleTag_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer ccmultipleTag_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image ccmultipleTag_Image {
		get {
			return null;
		}
	}

	public Shadow ccmultipleTag_Shadow {
		get {
			return null;
		}
	}

	public GameObject cccapacityTag {
		get {
			return null;
		}
	}

	public Transform cccapacityTagTransform {
		get {
			return null;
		}
	}

	public RectTransform cccapacityTag_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer cccapacityTag_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image cccapacityTag_Image {
		get {
			return null;
		}
	}

	public Shadow cccapacityTag_Shadow {
		get {
			return null;
		}
	}

	public GameObject cccapacityDes {
		get {
			return null;
		}
	}

	public Transform cccapacityDesTransform {
		get {
			return null;
		}
	}

	public RectTransform cccapacityDes_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer cccapacityDes_CanvasRenderer {
		get {
			return null;
		}
	}

	public Text cccapacityDes_Text {
		get {
			return null;
		}
	}

	public GameObject cccapacityIcon {
		get {
			return null;
		}
	}

	public Transform cccapacityIconTransform {
		get {
			return null;
		}
	}

	public RectTransform cccapacityIcon_RectTransform {
		get {
			return null;
		}
	}

	public CanvasRenderer cccapacityIcon_CanvasRenderer {
		get {
			return null;
		}
	}

	public Image cccapacityIcon_Image {
		get {
			return null;
		}
	}

	public static ShopTagBox Create (Transform parent) {
		return null;
	}

	private void Awake () {
	}

	/// <summary>
	/// shopData
	/// ShopDataを設定.
	/// </summary>
	public ShopData shopData {
		// The property has no getter, so assigned shop data cannot be read back through it.
		set {
		}
	}
}
