/*
 * Checks the sound layer: the mapping from keys to clips, effect playback and mute switches,
 * background music fades, reuse of effect sources, and the MoreGameView popup. Restart imitates a
 * new process: it resets the host and puts Sound2D's private statics back through reflection.
 * NewSave points the save folder at a new temporary directory through GAME_DATA_DIR. FreshStart
 * combines both and installs the key proxy and a Sound2D object by hand. The first test instead
 * relies on the game's start-up to install them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZALMENEX;

public class SoundTests
{
	// A new process: the engine and unsaved prefs dropped, Sound2D's statics as they start.
	static void Restart()
	{
		Host.Reset();
		// The first-read flags go back to true so the mute switches are read again as in a new
		// process, and the effect source dictionary and buffer are emptied.
		var flags = BindingFlags.NonPublic | BindingFlags.Static;
		typeof(Sound2D).GetField("sFirstReadSoundEffectMute", flags).SetValue(null, true);
		typeof(Sound2D).GetField("sFirstReadBackgroundMute", flags).SetValue(null, true);
		((Dictionary<int, AudioSource>)typeof(Sound2D).GetField("sAudioEffectSources", flags).GetValue(null)).Clear();
		((List<AudioSource>)typeof(Sound2D).GetField("sAudioEffectSourceBuffer", flags).GetValue(null)).Clear();
	}

	static void NewSave()
	{
		// A unique folder per call, so no test sees another's saved prefs.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "sound-tests-" + Guid.NewGuid().ToString("N")));
	}

	static void FreshStart()
	{
		NewSave();
		Restart();
		// Only the lookup with parameters is installed; the lookup without parameters is cleared.
		SampleSound2D.OnKey2AudioNoParam = null;
		SampleSound2D.OnKey2Audio = Sound2DKey2AudioProxy.OnKey2Audio;
		new GameObject("Sound2D").AddComponent<Sound2D>();
	}

	[Fact]
	public void WeaponKeyPlaysItsClipAndEffectMuteIsKeptAfterRestart()
	{
		NewSave();
		Restart();
		// The game's start registers the key proxy and the Sound2D object.
		SampleSound2D.OnKey2Audio = null;
		Assert.NotNull(GameApplication.Instance.GetComponent<Sound2D>());
		Assert.NotNull(SampleSound2D.OnKey2Audio);
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST);
		Host.Step(0.1f);
		Assert.True(SampleSound2D.IsEffectPlaying(Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST));
		Assert.Equal("hardcore", SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST).clip.name);
		Assert.Contains("[plays hardcore]", Host.Show());

		// Muting stops it at once; the switch is in the prefs.
		SampleSound2D.IsSoundEffectMute = true;
		Assert.False(SampleSound2D.IsEffectPlaying(Sound2DWeaponConfig.PLAY_WEAPON_TRIPLE_BURST));
		// Saved before Restart because Restart drops unsaved prefs.
		PlayerPrefs.Save();
		Restart();
		Assert.NotNull(GameApplication.Instance);
		Assert.True(SampleSound2D.IsSoundEffectMute);
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_BURST);
		Assert.False(SampleSound2D.IsEffectPlaying(Sound2DWeaponConfig.PLAY_WEAPON_BURST));
		// The menus' click sound is muted with the effects.
		Assert.True(SoundPlayer.ccInstance.ccUsePlay.mute);
		SampleSound2D.IsSoundEffectMute = false;
	}

	[Fact]
	public void BackgroundFadesOutTheLastClipThenFadesInTheNext()
	{
		FreshStart();
		// Volume 0.8 with a one-second fade in, so half a second later the volume is about 0.4.
		Sound2D.PlayBackground(LocalConstant.Use("micro/storm"), 0.8f, 1f, 1f);
		Host.Run(0.5f, 0.1f);
		// The music plays on one named source that is kept across clips.
		AudioSource music = GameObject.Find("__background_sound_source__").GetComponent<AudioSource>();
		Assert.InRange(music.volume, 0.3f, 0.5f);
		Host.Run(1f, 0.1f);
		Assert.Equal(0.8f, music.volume, 3);
		Assert.True(music.isPlaying && music.loop);

		// The next clip waits for the last one to fade out.
		Sound2D.PlayBackground(LocalConstant.Use("micro/bumper"), 1f, 0f, 1f);
		Host.Run(0.5f, 0.1f);
		Assert.Equal("storm", music.clip.name);
		Assert.InRange(music.volume, 0.3f, 0.5f);
		Host.Run(0.6f, 0.1f);
		Assert.Equal("bumper", music.clip.name);
		Assert.Equal(1f, music.volume, 3);

		// Muting the music stops it without fade, and unmuting does not start it again.
		SampleSound2D.IsBackgroundMute = true;
		Assert.False(music.isPlaying);
		SampleSound2D.IsBackgroundMute = false;
		// Unmuting and stepping a frame leaves the music stopped.
		Host.Step(0.1f);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void UnknownKeyResolvesToNoClipAndPlaysNothing()
	{
		FreshStart();
		// An unknown key gives a null clip and a volume of 0.
		Sound2DKey2AudioProxy.OnKey2Audio("no_such_key", out string clip, out bool loop, out float delay, out float volume);
		Assert.Null(clip);
		Assert.Equal(0f, volume);
		Sound2DKey2AudioProxy.OnKey2AudioNoParam("no_such_key", out clip);
		Assert.Null(clip);

		SampleSound2D.PlayEffect("no_such_key");
		Assert.False(SampleSound2D.IsEffectPlaying("no_such_key"));
		Assert.Null(SampleSound2D.QueryEffect("no_such_key"));
		// No effect source node is created for an unknown key.
		Assert.DoesNotContain("__effect_sound_source_node__", Host.Show());
	}

	[Fact]
	public void FinishedEffectSourceIsReusedForTheNextEffect()
	{
		FreshStart();
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE);
		AudioSource first = SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE);
		Host.Run(1.2f, 0.1f); // placeholder clips last one second

		Assert.False(SampleSound2D.IsEffectPlaying(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE));
		Assert.Null(SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE));
		// Loop on, no delay, volume 0.5.
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_STORM, true, 0f, 0.5f);
		AudioSource next = SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_STORM);
		// The finished source of the first effect is handed out again instead of a new one.
		Assert.Same(first, next);
		Assert.Equal("storm", next.clip.name);
		Assert.True(next.loop);
		Assert.Equal(0.5f, next.volume);
		Host.Run(2f, 0.1f);
		Assert.True(next.isPlaying);

		// A stopped effect's source is reused too, and so are all of them after StopAllEffect.
		SampleSound2D.StopEffect(Sound2DWeaponConfig.PLAY_WEAPON_STORM);
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE);
		Assert.Same(first, SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_SINGLE));
		SampleSound2D.StopAllEffect();
		SampleSound2D.PlayEffect(Sound2DWeaponConfig.PLAY_WEAPON_BURST);
		Assert.Same(first, SampleSound2D.QueryEffect(Sound2DWeaponConfig.PLAY_WEAPON_BURST));
	}

	[Fact]
	public void MoreGameViewShowsTheTitleOfARecordAndReportsClicks()
	{
		Host.Reset();
		JsonData record = JsonMapper.ToObject("{\"adId\":7,\"title\":\"Hill Climb\",\"videoUrl\":\"http://127.0.0.1/v.mp4\",\"url\":\"store://hill\"}");
		MoreGameMaterial material = MoreGameMaterial.Serialize(record);
		Assert.Equal(7L, material.adId);
		// Only the fields in the record are filled, and videoFilePath is left null.
		Assert.Null(material.videoFilePath);
		var group = new MoreGameGroup { GameTitle = material.title };
		group.Materials.Add(material);

		MoreGameView view = ResourceMgr.Instance.InstantiatePrefab<MoreGameView>("Popup/MoreGameView", null);
		view.moreGameGroup = group;
		Host.Step(0.1f);
		// The instance's own path, so its children are found wherever it was placed.
		string path = Host.PathOf(view.gameObject);
		Assert.Equal("Hill Climb", Host.Find(path + "/GameTitle").GetComponent<Text>().text);
		VideoPlayer player = view.GetComponentInChildren<VideoPlayer>();
		Assert.True(player.isPlaying);
		Assert.Equal("http://127.0.0.1/v.mp4", player.url);
		// The video renders into a texture, and the icon image shows that same texture.
		Assert.Same(player.targetTexture, Host.Find(path + "/Mask/IconImage").GetComponent<RawImage>().texture);

		MoreGameGroup clicked = null;
		MoreGameView.onClick = g => clicked = g;
		Host.Click(path + "/ClickButton");
		// Cleared right after the click so the static handler does not outlive the test.
		MoreGameView.onClick = null;
		Assert.Same(group, clicked);

		// The view's render texture goes with it.
		Texture texture = player.targetTexture;
		UnityEngine.Object.Destroy(view.gameObject);
		// Destroy takes effect at the end of a frame, and two frames are stepped before the check.
		Host.Step(0.1f);
		Host.Step(0.1f);
		// Unity's equality makes a destroyed texture equal null.
		Assert.True(texture == null);

		// A missing view gives no component.
		Assert.Null(ResourceMgr.Instance.InstantiatePrefab<MoreGameView>("Popup/NoSuchView", null));
	}
}
