using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
	const string Page = "MotorcycleScene/Canvas/BottomPage/";
	const string Panel = Page + "ShopItemAttributePanel(Clone)/";

	/// <summary>A new game (empty save) in the garage, the loading and race scenes registered.</summary>
	static void OpenGarage()
	{
		GameManagerTests.Fresh();
		Host.RegisterScene("LoadingScene", () => Object.Instantiate(Resources.Load<GameObject>("Scenes/LoadingScene")).name = "LoadingScene");
		Host.RegisterScene(GameApplication.StartupScene, () => Object.Instantiate(Resources.Load<GameObject>("Scenes/Gameplay")).name = "Gameplay");
		Host.RegisterScene("MotorcycleScene", () => Object.Instantiate(Resources.Load<GameObject>("Scenes/MotorcycleScene")).name = "MotorcycleScene");
		SceneManager.LoadScene("MotorcycleScene");
		Host.Step(1f / 30f);
	}

	static string Shown() => Host.Find(Page + "name").GetComponent<Text>().text;

	static string Bike(int index) => ShopDataMotorcycle.list[index].name;

	static void Click(string path)
	{
		Assert.True(Host.Click(path));
		Host.Step(1f / 30f);
	}

	/// <summary>One swipe on the full-screen layer: begin at x, one drag event at x + dx, end.</summary>
	static void Swipe(float x, float dx)
	{
		GameObject layer = Host.Find("MotorcycleScene/Canvas/FullScreenEvent");
		PointerEventData ped = new PointerEventData(UnityEngine.EventSystems.EventSystem.current) { position = new Vector2(x, 960f) };
		ExecuteEvents.Execute(layer, ped, ExecuteEvents.beginDragHandler);
		ped.position = new Vector2(x + dx, 960f);
		ExecuteEvents.Execute(layer, ped, ExecuteEvents.dragHandler);
		ExecuteEvents.Execute(layer, ped, ExecuteEvents.endDragHandler);
		Host.Step(1f / 30f);
	}

	[Fact]
	public void ArrowsAndSwipesMoveTheBikeInFrontAndPlayGoesToTheRace()
	{
		OpenGarage();
		Assert.Equal(Bike(0), Shown());
		Assert.Equal(ShopDataMotorcycle.list[0].quality.description.text, Host.Find(Panel + "quality").GetComponent<Text>().text);

		Click(Page + "rightArrow");
		Assert.Equal(Bike(1), Shown());
		Host.Step(1f / 30f);
		Assert.Equal(ShopDataMotorcycle.list[1].quality.description.text, Host.Find(Panel + "quality").GetComponent<Text>().text);
		PreviewMotorcycle front = MotorcycleResource.ccInstance.ccPreviewMotorcycles[1];
		Assert.Equal(-20f, front.ccMotorcycleBody_Transform.localPosition.z);
		Assert.True(MotorcycleResource.ccInstance.ccPreviewMotorcycles[2].ccMotorcycleBody_Transform.localPosition.z > 72f);

		Assert.True(Host.Drag("MotorcycleScene/Canvas/FullScreenEvent", 400f, 0f));
		Host.Run(0.1f);
		Assert.Equal(Bike(0), Shown());

		// Own the second bike, then play it through the curtain and the loading scene: the race rides it.
		Click(Page + "rightArrow");
		ShopDataMotorcycle.list[1].Get("test");
		Host.Step(1f / 30f);
		Click(Panel + "buttons/Play");
		Assert.Equal("MotorcycleScene", SceneManager.GetActiveScene().name);
		Host.Run(3f);
		Assert.Equal(GameApplication.StartupScene, SceneManager.GetActiveScene().name);
		Assert.Equal(1, PlayerData.GetCustomer().selectMotorcycleIndex);
		Assert.Equal(ShopDataMotorcycle.list[1].key, Map1Controller.mapController.host.template.key);

		SceneManager.LoadScene("MotorcycleScene");
		Host.Step(1f / 30f);
		Click(Page + "goback");
		Host.Run(1f);
		Assert.Equal(GameApplication.StartupScene, SceneManager.GetActiveScene().name);
		Assert.Null(Host.Find("MotorcycleScene"));
	}

	[Fact]
	public void ArrowsStopAtBothEndsAndASwipeStepsAgainstItsMoveBy30TimesItsSquare()
	{
		OpenGarage();
		int last = ShopDataMotorcycle.list.Count - 1;
		Click(Page + "leftArrow");
		Assert.Equal(Bike(0), Shown());
		for (int i = 0; i <= last; i++)
		{
			Click(Page + "rightArrow");
		}
		Assert.Equal(Bike(last), Shown());

		// Offsets run -1..1 across the 1080 wide canvas. 0.1 gives 0.3: no step.
		Swipe(540f, 54f);
		Assert.Equal(Bike(last), Shown());
		// 0.2 gives 1.2: a drag to the right steps one back, a drag to the left one on.
		Swipe(540f, 108f);
		Assert.Equal(Bike(last - 1), Shown());
		Swipe(540f, -108f);
		Assert.Equal(Bike(last), Shown());
		// -0.3 gives -2.7: two steps on, round past the last bike to the start of the row.
		int count = ShopDataMotorcycle.list.Count;
		Swipe(540f, -162f);
		Assert.Equal(Bike((last + 2) % count), Shown());
		// 0.8 gives 19.2: a long swipe goes round the row as many times as it takes.
		Swipe(540f, 432f);
		Assert.Equal(Bike((((last + 2) % count - 19) % count + count) % count), Shown());

		// On the first bike a swipe stays: the panel already holds it.
		Click(Page + "leftArrow");
		Click(Page + "leftArrow");
		Assert.Equal(Bike(0), Shown());
		Swipe(540f, 162f);
		Assert.Equal(Bike(0), Shown());
	}
}
