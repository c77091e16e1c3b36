/*
 * Tests the shared UI pieces: popup fading and release, pointer events on UGUIEvent and
 * CustomButton, Tips, WaittingDialog, the sprite atlas, the underline mesh effect, the safe-area
 * adapter, MessageBox, map list items and the drag hint. Each test builds on a clean engine with a
 * root object named "Canvas". The code under test finds that root by itself, as PopupPanel.Create
 * and the "Canvas/..." paths show. Input goes through Host.Click and Host.Drag by hierarchy path,
 * and fades and delays are reached by running host time.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>A popup whose fading part is its child "Popup".</summary>
public class UIKitTestPopup : PopupPanel
{
	/// <summary>
	/// A new one-element array on each read; the prefab needs a child named "Popup" with a
	/// CanvasGroup, which is what fades and stops taking input.
	/// </summary>
	protected override Transform[] popupTransforms => new Transform[] { transform.Find("Popup") };
}

public class UIKitTests
{
	/// <summary>A clean engine with one root canvas, the UI root.</summary>
	private static Transform Fresh()
	{
		Host.Reset();
		return new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
	}

	private static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		// Passing false keeps the new object's local values instead of recomputing them to hold
		// its world position.
		go.transform.SetParent(parent, false);
		return go;
	}

	[Fact]
	public void PopupCloseCutsInputRunsOnCloseAndReleasesOnlyAfterTheFade()
	{
		Transform canvas = Fresh();
		GameObject prefab = new GameObject("Popup");
		Child("Popup", prefab.transform).AddComponent<CanvasGroup>();
		prefab.AddComponent<UIKitTestPopup>();
		UIKitTestPopup panel = PopupPanel.Create<UIKitTestPopup>(prefab);
		// Create is given only the prefab and still parents the instance to the root canvas.
		Assert.Same(canvas, panel.transform.parent);
		CanvasGroup group = panel.transform.Find("Popup").GetComponent<CanvasGroup>();

		bool releasedAtClose = true;
		// Runs inside Close; Unity's == null is true once an object is destroyed, so this records
		// whether the panel was already released.
		panel.onClose += () => releasedAtClose = panel == null;
		panel.Close();
		Assert.False(releasedAtClose);
		Assert.False(group.blocksRaycasts);
		Host.Run(0.2f);
		Assert.True(panel != null);
		Host.Run(0.2f);
		Assert.True(panel == null);
	}

	[Fact]
	public void UGUIEventTapIsAClickButADragIsNot()
	{
		Transform canvas = Fresh();
		UGUIEvent events = Child("Pad", canvas).AddComponent<UGUIEvent>();
		int clicks = 0, drags = 0;
		events.onClick += e => clicks++;
		events.onDrag += e => drags++;
		// A press and release with no movement counts as one click; the 40-unit drag raises drag
		// events but no click.
		Host.Click("Canvas/Pad");
		Assert.Equal(1, clicks);
		Host.Drag("Canvas/Pad", 40f, 0f);
		Assert.Equal(1, clicks);
		Assert.True(drags > 0);
	}

	[Fact]
	public void TipShowsItsTextFadesAndIsReadyForTheNext()
	{
		Transform canvas = Fresh();
		// Called before any Tips instance exists; the test needs only that it does not throw.
		Tips.Show("nobody listens");
		GameObject tips = Object.Instantiate(Resources.Load<GameObject>("UIPrefabs/Tips"), canvas);
		Text text = tips.transform.Find("Tips/Text").GetComponent<Text>();
		Image bg = tips.transform.Find("Tips").GetComponent<Image>();

		Tips.Show("Saved", 300f, 40);
		Assert.True(text.gameObject.activeSelf);
		Assert.Equal("Saved", text.text);
		Assert.Equal(40, text.fontSize);
		// At 2.5 s the background is still opaque. By 4.5 s the text is hidden and the background
		// clear, while the text's alpha is back at 1, so the next tip starts visible.
		Host.Run(2.5f);
		Assert.Equal(1f, bg.color.a, 2);
		Host.Run(2f);
		Assert.False(text.gameObject.activeSelf);
		Assert.Equal(0f, bg.color.a);
		Assert.Equal(1f, text.color.a);

		// Destroying the instance and showing again checks that Show copes once its target is
		// gone.
		Object.Destroy(tips);
		Host.Step(0.1f);
		Tips.Show("after the tips are gone");
	}

	[Fact]
	public void WaittingDialogFadesInOnceAndIsGoneAfterHide()
	{
		Fresh();
		// Two Shows leave a single dialog, as Assert.Single checks; 0.4 s is enough for the
		// fade-in to reach alpha 1.
		WaittingDialog.Show();
		WaittingDialog.Show();
		Host.Run(0.4f);
		CanvasGroup group = Host.Find("WaittingDialog(Clone)").GetComponent<CanvasGroup>();
		Assert.Equal(1f, group.alpha);
		Assert.True(group.blocksRaycasts);
		Assert.Single(Host.Roots, r => r.name == "WaittingDialog(Clone)");
		WaittingDialog.Hide();
		Host.Run(0.4f);
		Assert.Null(Host.Find("WaittingDialog(Clone)"));
		// A Hide with no dialog left must not throw.
		WaittingDialog.Hide();
	}

	[Fact]
	public void AtlasGivesEachNamedSpriteOnce()
	{
		Sprite coin = UGUIAtlas.GetSprite("coin");
		Assert.Equal("coin", coin.name);
		// The same instance as the lookup without an atlas type, so that lookup resolves to the
		// game atlas's sprite.
		Assert.Same(coin, UGUIAtlas.GetSprite(UGUIAtlas.AtlasType.game, "coin"));
	}

	[Fact]
	public void UnderLineAddsAQuadBelowTheGlyphs()
	{
		Transform canvas = Fresh();
		GameObject link = Child("Link", canvas);
		link.AddComponent<Text>();
		UGUIUnderLine underLine = link.AddComponent<UGUIUnderLine>();
		VertexHelper vh = new VertexHelper();
		Color32 white = new Color32(255, 255, 255, 255);
		// One triangle spanning x 10 to 60 with its lowest point at y 5. ModifyMesh adds a quad: 3
		// + 4 = 7 vertices and 3 + 6 = 9 indices, every new corner at x 10 or 60 and at or below y
		// 5.
		vh.AddVert(new Vector3(10f, 5f, 0f), white, Vector4.zero);
		vh.AddVert(new Vector3(60f, 5f, 0f), white, Vector4.zero);
		vh.AddVert(new Vector3(60f, 30f, 0f), white, Vector4.zero);
		vh.AddTriangle(0, 1, 2);
		underLine.ModifyMesh(vh);
		Assert.Equal(7, vh.currentVertCount);
		Assert.Equal(9, vh.currentIndexCount);
		UIVertex v = new UIVertex();
		for (int i = 3; i < 7; i++)
		{
			vh.PopulateUIVertex(ref v, i);
			Assert.True(v.position.y <= 5f && (v.position.x == 10f || v.position.x == 60f));
		}
	}

	[Fact]
	public void ScreenAdapterKeepsItsRectInsideTheSafeArea()
	{
		GameManagerTests.Fresh();
		Rect full = Screen.safeArea;
		// The assertions imply a 1920-high screen. A bottom inset of 60 and a top inset of 1920 −
		// 60 − 1780 = 80 put the anchors at 60/1920 and 1 − 80/1920, leaving a rect 1780 high.
		Screen.safeArea = new Rect(0f, 60f, 1080f, 1780f);
		try
		{
			// Renamed to drop "(Clone)" so the path below matches.
			Object.Instantiate(Resources.Load<GameObject>("Scenes/MotorcycleScene")).name = "MotorcycleScene";
			RectTransform rt = Host.Find("MotorcycleScene/Canvas/BottomPage").GetComponent<RectTransform>();
			Assert.Equal(60f / 1920f, rt.anchorMin.y, 4);
			Assert.Equal(1f - 80f / 1920f, rt.anchorMax.y, 4);
			Assert.Equal(1780f, rt.rect.height, 2);
		}
		finally
		{
			// Screen.safeArea is static, so it is put back even when an assertion fails.
			Screen.safeArea = full;
		}
	}
	[Fact]
	public void MessageBoxShowsItsTextAndClosesOnConfirm()
	{
		Fresh();
		MessageBox.Create("Not enough gems");
		Assert.Equal("Not enough gems", Host.Find("Canvas/MessageBox(Clone)/MessageBox/ScrollView/Viewport/Content/Text").GetComponent<Text>().text);
		// The confirm click destroys the box; the 0.1 s step lets the destruction take effect
		// before the lookup.
		Assert.True(Host.Click("Canvas/MessageBox(Clone)/MessageBox/confirm"));
		Host.Step(0.1f);
		Assert.Null(Host.Find("Canvas/MessageBox(Clone)"));
	}

	[Fact]
	public void CustomButtonClicksOnAReleaseInsideAndPassesDragsOn()
	{
		Transform canvas = Fresh();
		UGUIEvent list = Child("List", canvas).AddComponent<UGUIEvent>();
		CustomButton button = Child("Button", list.transform).AddComponent<CustomButton>();
		CanvasGroup group = button.GetComponent<CanvasGroup>();
		int clicks = 0, listDrags = 0;
		button.onClick = () => clicks++;
		list.onDrag += e => listDrags++;

		// A press dims the button to 0.7 alpha; disabling and enabling it puts the alpha back to
		// 1.
		button.OnPointerDown(new PointerEventData(null));
		Assert.Equal(0.7f, group.alpha);
		button.gameObject.SetActive(false);
		button.gameObject.SetActive(true);
		Assert.Equal(1f, group.alpha);

		Host.Click("Canvas/List/Button");
		Assert.Equal(1, clicks);
		// A 30-unit drag still ends as a click; a 300-unit one does not, and drag events reach the
		// parent list's UGUIEvent.
		Host.Drag("Canvas/List/Button", 0f, 30f);
		Assert.Equal(2, clicks);
		Host.Drag("Canvas/List/Button", 0f, 300f);
		Assert.Equal(2, clicks);
		Assert.Equal(8, listDrags);
		Assert.Equal(1f, group.alpha);

		// An ad button is tracked as shown once, after a second on screen, and on its click.
		string log = "";
		// Log capture, unsubscribed before the assertions so that later logging is not collected.
		Application.LogCallback onLog = (text, stack, type) => log += text + "\n";
		Application.logMessageReceived += onLog;
		button.SetAdsTag(GameManager.eAdsTag.reward_shop_motor);
		// Half a second on screen is not enough; after 1.5 s the show event has been logged
		// exactly once, and the click adds a click event.
		Host.Run(0.5f);
		Assert.DoesNotContain("gt_ad_button_show", log);
		Host.Run(1f);
		Host.Click("Canvas/List/Button");
		Application.logMessageReceived -= onLog;
		Assert.Single(log.Split('\n'), l => l.Contains("gt_ad_button_show"));
		Assert.Contains("gt_ad_button_click", log);
	}

	[Fact]
	public void MapItemNamesItselfClicksAfterASecondAndScrollsItsList()
	{
		GameObject list = YHUtils.Instantiate("UIPrefabs/MapScrollView", Fresh());
		RectTransform content = list.GetComponentInChildren<ScrollRect>().content;
		// The label is the file name without folder and extension: "maps/desert_01.json" gives
		// "desert_01".
		EditorSceneMapItem item = EditorSceneMapItem.Create(content, "maps/desert_01.json");
		Assert.Equal("desert_01", item.ccname_Text.text);
		EditorSceneMapItem clicked = null;
		item.onClick = i => clicked = i;
		string path = Host.PathOf(item.ccEditorSceneMapItem);
		// The click reaches onClick only after a delay between 0.5 s and 1.1 s; a drag moves the
		// list's content, and no click follows.
		Host.Click(path);
		Host.Run(0.5f);
		Assert.Null(clicked);
		Host.Run(0.6f);
		Assert.Same(item, clicked);
		clicked = null;
		Host.Drag(path, 0f, 200f);
		Assert.NotEqual(0f, content.anchoredPosition.y);
		Host.Run(1.1f);
		Assert.Null(clicked);
	}

	[Fact]
	public void DragHintShowsAndGoesAfterItsFade()
	{
		Transform canvas = Fresh();
		GameObject panel = Object.Instantiate(Resources.Load<GameObject>("UIPrefabs/DragToControlPanel"), canvas);
		// The instance starts inactive; Show turns it on at full alpha, and Hide fades it and
		// turns it off between 0.2 s and 0.4 s.
		Assert.False(panel.activeSelf);
		DragToControlPanel.Show();
		Assert.True(panel.activeSelf);
		Assert.Equal(1f, panel.GetComponent<CanvasGroup>().alpha);
		DragToControlPanel.Hide();
		Host.Run(0.2f);
		Assert.True(panel.activeSelf);
		Host.Run(0.2f);
		Assert.False(panel.activeSelf);
	}
}
