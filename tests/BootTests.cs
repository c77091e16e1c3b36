/*
 * Drives the app start frame by frame, from the blank scene through the loading scene to
 * GameApplication.StartupScene, and checks that the save's GUID is made once and survives a
 * restart. Each scene is registered with Host by name, so SceneManager.LoadScene can build it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstSceneBootsThroughTheLoadingSceneToTheStartupScene()
	{
		UtilitiesTests.FreshSave();
		Host.RegisterScene("LoadingBlankScene", () => new GameObject("LoadingBlankScene").AddComponent<LoadingBlankScene>());
		Host.RegisterScene("LoadingScene", () => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scenes/LoadingScene")).name = "LoadingScene");
		Host.RegisterScene(GameApplication.StartupScene, () => new GameObject(GameApplication.StartupScene));

		SceneManager.LoadScene("LoadingBlankScene");
		// One frame is enough for the loading state to end and for the loading scene to become
		// active.
		Host.Step(1f / 30f);
		// The app is up, the real-name flow finished (anti-addiction ended the loading state), and
		// the loading scene is fading in over the blank scene.
		Assert.False(GameApplication.Instance.loading);
		Assert.True(LoadingScene.Loading);
		Assert.Equal(GameApplication.StartupScene, LoadingScene.NextScene);
		Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
		Image cover = Host.Find("LoadingScene/image").GetComponent<Image>();

		// After 0.2 seconds the cover image is part-way through its fade, neither clear nor
		// opaque.
		Host.Run(0.2f);
		Assert.True(cover.color.a > 0f && cover.color.a < 1f);
		Assert.True(LoadingScene.Loading);

		Host.Run(1f);
		Assert.Equal(GameApplication.StartupScene, SceneManager.GetActiveScene().name);
		Assert.NotNull(Host.Find(GameApplication.StartupScene));
		Assert.NotNull(Host.Find("GameApplication"));
		// After the switch both loading scenes are gone, and only GameApplication carries over.
		Assert.Null(Host.Find("LoadingScene"));
		Assert.Null(Host.Find("LoadingBlankScene"));
		Assert.False(LoadingScene.Loading);
	}

	[Fact]
	public void GuidIsMadeOnceAndKeptAcrossARestart()
	{
		UtilitiesTests.FreshSave();
		string guid = GameDataManager.GetInstance().gameData.GUID;
		Assert.False(string.IsNullOrEmpty(guid));
		// A second read returns the same value, not a fresh one.
		Assert.Equal(guid, GameDataManager.GetInstance().gameData.GUID);

		UtilitiesTests.Restart();
		Assert.Equal(guid, GameDataManager.GetInstance().gameData.GUID);

		// Another player's save gets another id.
		UtilitiesTests.FreshSave();
		Assert.NotEqual(guid, GameDataManager.GetInstance().gameData.GUID);
	}
}
