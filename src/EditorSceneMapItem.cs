/*
 * A list entry that shows one file path by its name and passes clicks on to a listener. Create
 * loads a prefab from Resources, instantiates it under the given parent and calls Init. Init looks
 * up the child hierarchy, caches its components, stores the path and shows the file name without
 * its extension. Clicks from the ScrollRectDrag component go through OnClick to the public onClick
 * callback, which receives the item itself so the listener can read filePath.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class EditorSceneMapItem : MonoBehaviour
{
	/// <summary>
	/// The m-prefixed fields are set only by Init and exposed read-only through the cc-prefixed
	/// properties, so they stay null on an item not built through Create.
	/// </summary>
	private GameObject mEditorSceneMapItem;
	public GameObject ccEditorSceneMapItem { get { return this.mEditorSceneMapItem; } }
	private Transform mEditorSceneMapItemTransform;
	public Transform ccEditorSceneMapItemTransform { get { return this.mEditorSceneMapItemTransform; } }
	private RectTransform mEditorSceneMapItem_RectTransform;
	public RectTransform ccEditorSceneMapItem_RectTransform { get { return this.mEditorSceneMapItem_RectTransform; } }
	private CanvasGroup mEditorSceneMapItem_CanvasGroup;
	public CanvasGroup ccEditorSceneMapItem_CanvasGroup { get { return this.mEditorSceneMapItem_CanvasGroup; } }
	private ScrollRectDrag mEditorSceneMapItem_ScrollRectDrag;
	public ScrollRectDrag ccEditorSceneMapItem_ScrollRectDrag { get { return this.mEditorSceneMapItem_ScrollRectDrag; } }
	private GameObject mbg;
	public GameObject ccbg { get { return this.mbg; } }
	private Transform mbgTransform;
	public Transform ccbgTransform { get { return this.mbgTransform; } }
	private RectTransform mbg_RectTransform;
	public RectTransform ccbg_RectTransform { get { return this.mbg_RectTransform; } }
	private CanvasRenderer mbg_CanvasRenderer;
	public CanvasRenderer ccbg_CanvasRenderer { get { return this.mbg_CanvasRenderer; } }
	private Image mbg_Image;
	public Image ccbg_Image { get { return this.mbg_Image; } }
	private GameObject mname;
	public GameObject ccname { get { return this.mname; } }
	private Transform mnameTransform;
	public Transform ccnameTransform { get { return this.mnameTransform; } }
	private RectTransform mname_RectTransform;
	public RectTransform ccname_RectTransform { get { return this.mname_RectTransform; } }
	private CanvasRenderer mname_CanvasRenderer;
	public CanvasRenderer ccname_CanvasRenderer { get { return this.mname_CanvasRenderer; } }
	private Text mname_Text;
	public Text ccname_Text { get { return this.mname_Text; } }
	private GameObject mmapNode;
	public GameObject ccmapNode { get { return this.mmapNode; } }
	private Transform mmapNodeTransform;
	public Transform ccmapNodeTransform { get { return this.mmapNodeTransform; } }
	private RectTransform mmapNode_RectTransform;
	public RectTransform ccmapNode_RectTransform { get { return this.mmapNode_RectTransform; } }
	public static EditorSceneMapItem Create(Transform parent, string path)
	{
		// The prefab needs an EditorSceneMapItem component on its root, otherwise GetComponent
		// returns null and the Init call below fails.
		GameObject go = Instantiate(Resources.Load<GameObject>("UIPrefabs/EditorSceneMapItem"), parent);
		EditorSceneMapItem item = go.GetComponent<EditorSceneMapItem>();
		item.Init(path);
		return item;
	}
	public string filePath { get; private set; }
	private void Init(string path)
	{
		// Transform.Find only searches by name beneath this object, so the prefab must contain
		// these exact names; a missing child makes Find return null and the following .gameObject
		// access throws.
		this.mEditorSceneMapItemTransform = this.transform.Find("EditorSceneMapItem");
		this.mEditorSceneMapItem = this.mEditorSceneMapItemTransform.gameObject;
		this.mEditorSceneMapItem_RectTransform = this.mEditorSceneMapItem.GetComponent<RectTransform>();
		this.mEditorSceneMapItem_CanvasGroup = this.mEditorSceneMapItem.GetComponent<CanvasGroup>();
		this.mEditorSceneMapItem_ScrollRectDrag = this.mEditorSceneMapItem.GetComponent<ScrollRectDrag>();
		// The bg, name and mapNode children are looked up under the inner EditorSceneMapItem
		// child, not under this object's root.
		this.mbgTransform = this.mEditorSceneMapItemTransform.Find("bg");
		this.mbg = this.mbgTransform.gameObject;
		this.mbg_RectTransform = this.mbg.GetComponent<RectTransform>();
		this.mbg_CanvasRenderer = this.mbg.GetComponent<CanvasRenderer>();
		this.mbg_Image = this.mbg.GetComponent<Image>();
		this.mnameTransform = this.mEditorSceneMapItemTransform.Find("name");
		this.mname = this.mnameTransform.gameObject;
		this.mname_RectTransform = this.mname.GetComponent<RectTransform>();
		this.mname_CanvasRenderer = this.mname.GetComponent<CanvasRenderer>();
		this.mname_Text = this.mname.GetComponent<Text>();
		this.mmapNodeTransform = this.mEditorSceneMapItemTransform.Find("mapNode");
		this.mmapNode = this.mmapNodeTransform.gameObject;
		this.mmapNode_RectTransform = this.mmapNode.GetComponent<RectTransform>();

		this.filePath = path;
		// A path such as "maps/forest.txt" is shown as "forest", while filePath keeps the full
		// string.
		this.mname_Text.text = System.IO.Path.GetFileNameWithoutExtension(path);
		// Init is called once per Create, so this handler is attached once per item.
		this.mEditorSceneMapItem_ScrollRectDrag.onClick += this.OnClick;
	}
	private void OnClick()
	{
		// Without a listener, clicks are ignored.
		if (this.onClick != null)
		{
			this.onClick(this);
		}
	}
	/// <summary>
	/// This is a public field, so assigning it with = replaces any listener set earlier.
	/// </summary>
	public Action<EditorSceneMapItem> onClick;
}
