/*
 * Runs whole races and their parts in the Gameplay prefab. These cover progress and rewards at the
 * end, drag steering and road bounds, ranking by distance, elements switched on and off by range,
 * AI avoidance and revenge, and the level JSON round trip. StartRace is also used by BossTests and
 * GameManagerTests. It starts a fresh game at a player level, instantiates Gameplay and runs one
 * frame before returning Map1Controller.mapController.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
	/// <summary>
	/// A new game at the player level, the startup scene's root built and its first frame run.
	/// </summary>
	internal static Map1Controller StartRace(int playerLevel)
	{
		GameManagerTests.Fresh();
		GameManager.playerLevel = playerLevel;
		// Object here is UnityEngine.Object, since System is not imported.
		Object.Instantiate(Resources.Load<GameObject>("Scenes/Gameplay")).name = "Gameplay";
		Host.Step(1f / 30f);
		return Map1Controller.mapController;
	}

	private static MotorcycleAI Rider(Map1Controller race, string key)
	{
		// First throws when no rider has the name, and the cast needs that rider to be a
		// MotorcycleAI.
		return (MotorcycleAI)race.gameWorldMap.players.First(p => p.name == key);
	}

	[Fact]
	public void ARaceRunsByFrameStepsToItsEndAndItsRewards()
	{
		Map1Controller race = StartRace(1);
		// The host and the three AI riders ai1 to ai3.
		Assert.Equal(4, race.gameWorldMap.players.Count);
		Host.Run(10f);
		// 10 of the roughly 30 seconds the race lasts puts progress between 0.3 and 0.6.
		Assert.InRange(race.gameWorldMap.GetMapProgress(), 0.3f, 0.6f);
		// The riders pursue the player and hit it.
		Assert.True(race.host.ccCurrHp < race.host.maxHp);
		Host.Run(20f);
		Assert.True(race.isCompleted);
		Assert.Equal(1f, race.gameWorldMap.GetMapProgress());
		Assert.Equal(0, race.host.GetCurrentRace());
		int rank = race.host.GetRank();
		Assert.Equal(GameManager.GetRank(rank), race.rankText.text);
		int coins = GameManager.GetRewards(race.ccScore, rank);
		Assert.Equal(coins.ToString(), Host.Find("RewardBox(Clone)/RewardBox/count").GetComponent<Text>().text);
		// Gems picked up in the race plus the level's gemReward are paid at the end, while coins
		// wait for the reward box button.
		Assert.Equal(GameManager.config.initialGem + race.gems + race.level.gemReward, GameManager.gem);
		Assert.True(race.gems > 0);
		// Finishing at level 1 raises the player to level 2.
		Assert.Equal(2, GameManager.playerLevel);

		// The reward box's button pays the coins.
		int before = GameManager.coin;
		Host.Click("RewardBox(Clone)/RewardBox/get");
		Assert.Equal(before + coins, GameManager.coin);
	}

	[Fact]
	public void ADragSteersThePlayerWithinTheRoad()
	{
		Map1Controller race = StartRace(1);
		Host.Drag("Gameplay", 100f, 0f);
		// The drag maps to 100 px × 0.02 × both sensitivities; with both at 1, the target is x 2.
		float expected = 100f * 0.02f * GameManager.sensitivityValue * race.host.attribute.mcf_horizontal_sensitivity;
		Assert.Equal(expected, race.host.targetX, 3);
		Host.Run(1f);
		Assert.Equal(expected, race.host.transform.position.x, 3);
		// The drag hint goes with the first drag.
		Host.Run(0.5f);
		Assert.Null(Host.Find("Gameplay/Canvas/DragToControlPanel"));

		// A huge drag is clamped at the road edge, -kHalfRoadWidth.
		Host.Drag("Gameplay", -5000f, 0f);
		Host.Run(2f);
		Assert.Equal(-Motorcycle.kHalfRoadWidth, race.host.transform.position.x, 3);
	}

	[Fact]
	public void LevelInfoOverlaysKeepTheirLocalPlaceUnderAScaledCanvas()
	{
		Host.Reset();
		Transform canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas)).transform;
		// A half-scaled, moved canvas would show in the overlays' local scale and position if
		// Create did not keep them local.
		canvas.localScale = new Vector3(0.5f, 0.5f, 1f);
		canvas.position = new Vector3(540f, 960f, 0f);
		Transform overlay = GameSceneLevelInfo.Create(canvas, LevelType.kGameLevel).transform.Find("LevelInfo");
		Assert.Equal(Vector3.one, overlay.localScale);
		Assert.Equal(Vector3.zero, overlay.localPosition);
		overlay = GameSceneLevelInfo.Create(canvas, LevelType.kRaceBoss).transform.Find("BossLevelInfo");
		Assert.Equal(Vector3.one, overlay.localScale);
		Assert.Equal(Vector3.zero, overlay.localPosition);
	}

	[Fact]
	public void ThePlayerRidesIntoALoneColliderWithoutAnError()
	{
		Map1Controller race = StartRace(1);
		GameObject box = new GameObject("box");
		// A bare collider with no game component checks that the player's collision handling copes
		// with an unknown object.
		box.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
		box.transform.position = race.host.transform.position;
		string errors = "";
		Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Exception || type == LogType.Error) errors += text; };
		Application.logMessageReceived += onLog;
		Host.Step(1f / 30f);
		Application.logMessageReceived -= onLog;
		Assert.Equal("", errors);
	}

	[Fact]
	public void RanksSortByHowFarAlongTheRoadEachRiderIs()
	{
		Map1Controller race = StartRace(1);
		// At the start the riders are on their grid ahead of the player.
		Assert.Equal(4, race.host.GetRank());
		MotorcycleAI ai1 = Rider(race, "ai1"), ai2 = Rider(race, "ai2"), ai3 = Rider(race, "ai3");
		// By z the order is ai1 at 300, host at 200, ai3 at 100 and ai2 at -10, giving ranks 1 to
		// 4.
		ai1.transform.position = new Vector3(0f, 0f, 300f);
		ai2.transform.position = new Vector3(0f, 0f, -10f);
		race.host.transform.position = new Vector3(0f, 0f, 200f);
		ai3.transform.position = new Vector3(0f, 0f, 100f);
		race.gameWorldMap.SortPlayerRank();
		Assert.Equal(new[] { 1, 2, 3, 4 }, new Motorcycle[] { ai1, race.host, ai3, ai2 }.Select(p => p.GetRank()).ToArray());
		Assert.Equal(ai1, race.gameWorldMap.players[0]);
		// An AI's rank shows on its rank material.
		Assert.Equal(4f, ai2.transform.Find("rank").GetComponent<MeshRenderer>().material.GetFloat("_Rank"));
	}

	[Fact]
	public void ElementsEnterWithinActivateRangeAndGoPastDestroyRange()
	{
		Map1Controller race = StartRace(1);
		GameWorldMap map = race.gameWorldMap;
		// Level 1 has elements at z 40 and z 130; near is inside ActivateRange at the start and
		// far is not.
		Transform near = map.mapElementsNode.Cast<Transform>().First(t => t.position.z == 40f);
		Transform far = map.mapElementsNode.Cast<Transform>().First(t => t.position.z == 130f);
		Assert.True(near.gameObject.activeSelf);
		Assert.True(near.GetComponent<MapElement>().isRunning);
		Assert.False(far.gameObject.activeSelf);
		// Stepping stops 2 units short of the range, then 2 units inside it, bracketing the point
		// where far switches on.
		while (race.host.transform.position.z < 130f - map.ActivateRange - 2f)
			Host.Step(0.1f);
		Assert.False(far.gameObject.activeSelf);
		while (race.host.transform.position.z < 130f - map.ActivateRange + 2f)
			Host.Step(0.1f);
		Assert.True(far.GetComponent<MapElement>().isRunning);
		// The near one goes once the player is DestroyRange past it.
		while (race.host.transform.position.z < 40f + map.DestroyRange)
		{
			Assert.True(near != null);
			Host.Step(0.1f);
		}
		// One more step after passing DestroyRange removes near, while far stays.
		Host.Step(0.1f);
		Assert.True(near == null);
		Assert.True(far != null);
	}

	[Fact]
	public void AnAIRiderTurnsAroundAnObstacleAndStrikesBackAfterItsHurts()
	{
		Map1Controller race = StartRace(1);
		MotorcycleAI ai1 = Rider(race, "ai1");
		Assert.Equal("running", ai1.aiState);
		// ai1 starts on the left of the grid, in line with the block at x -3.5, z 70.
		List<string> states = new List<string> { "running" };
		// Records each change of aiState, up to 4 states or 200 steps of 0.05 s (10 seconds).
		for (int i = 0; i < 200 && states.Count < 4; i++)
		{
			Host.Step(0.05f);
			if (ai1.aiState != states[states.Count - 1])
				states.Add(ai1.aiState);
		}
		Assert.Equal(new[] { "running", "turning", "aligning", "running" }, states);

		// hurtToBeatBack hits (the riders beside it may have hit it already) mark it for revenge; it
		// drops the mark when it strikes back.
		race = StartRace(1);
		ai1 = Rider(race, "ai1");
		GameObject revenge = ai1.transform.Find("revenge").gameObject;
		int hits = 0;
		// Attacks are counted until the revenge marker shows; it can take fewer than
		// hurtToBeatBack.
		for (; !revenge.activeSelf; hits++)
			race.host.Attack(ai1, 1);
		Assert.InRange(hits, 1, ai1.aiTemplate.hurtToBeatBack);
		Assert.Equal(race.host, ai1.fightAI);
		int hp = race.host.ccCurrHp;
		for (int i = 0; i < 40 && revenge.activeSelf; i++)
		{
			// Holding ai1 one unit to the player's right lets it strike back within 40 steps (2
			// seconds).
			ai1.transform.position = race.host.transform.position + Vector3.right;
			Host.Step(0.05f);
		}
		Assert.False(revenge.activeSelf);
		Assert.True(race.host.ccCurrHp < hp);
	}

	[Fact]
	public void ALevelsJsonSurvivesSerializeThenToJson()
	{
		StartRace(1);
		JsonData file = JsonMapper.ToObject(Resources.Load<TextAsset>("Maps/level1").text);
		GameWorldMap map = new GameObject("map").AddComponent<GameWorldMap>();
		map.cycleMapViewDistance = 60f;
		map.Serialize(file, true);
		JsonData json = map.ToJson();
		// Lengths are compared through ToFloat, so an int and a double of the same value match.
		Assert.Equal(GameWorldUtils.ToFloat(file["length"]), GameWorldUtils.ToFloat(json["length"]));
		Assert.Equal(file["segments"].ToJson(), json["segments"].ToJson());
		Assert.Equal(file["elements"].Count, json["elements"].Count);
		foreach (JsonData element in file["elements"])
		{
			JsonData same = json["elements"].Cast<JsonData>().First(e => GameWorldUtils.ToFloat(e["z"]) == GameWorldUtils.ToFloat(element["z"]) && (string)e["type"] == (string)element["type"]);
			// Numeric values are compared as floats and all others as text.
			foreach (string key in element.Keys)
				Assert.Equal(element[key].ToString(), element[key].IsInt || element[key].IsDouble ? GameWorldUtils.ToFloat(same[key]).ToString() : same[key].ToString());
		}
		// A map built from the output writes the same again.
		GameWorldMap again = new GameObject("again").AddComponent<GameWorldMap>();
		// A second map built from the output must write identical JSON, so ToJson is stable over a
		// round trip.
		again.Serialize(JsonMapper.ToObject(json.ToJson()), false);
		Assert.Equal(json.ToJson(), again.ToJson().ToJson());
		// The road is laid over the view distance from the segments, whose length comes from their colliders.
		Assert.Equal(70f, map.length);
		Assert.Equal(6, map.mapSegmentsNode.childCount);
	}
}
