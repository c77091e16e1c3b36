/*
 * Exercises the race bosses: BossCar at player level 3 and BossCopter at level 4. Each rides ahead
 * of the player, attacks, takes hits and dies, and stops attacking once the race ends. The car
 * throws grenades in combos within its attribute bounds, and its sideways follow is bounded by
 * mobility. Frames run at 1/30 s through Host.Step, and HP and positions are read between frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// Rides the race for seconds, steering the player to the rockets the boss drops or not; true when
	/// the player's HP dropped by the boss's ATK in one frame.
	/// </summary>
	private static bool Fight(Map1Controller race, float seconds, bool steer)
	{
		bool hit = false;
		// seconds * 30 frames of 1/30 s each; for example, 6 seconds is 180 frames.
		for (int i = 0; i < seconds * 30; i++)
		{
			// Any rocket child still ahead of the player on z sets targetX, so the last such child
			// in the loop wins.
			foreach (Transform c in race.gameWorldMap.transform)
				if (steer && c.GetComponent<Rocket>() != null && c.position.z > race.host.transform.position.z)
					race.host.targetX = c.position.x;
			int hp = race.host.ccCurrHp;
			Host.Step(1f / 30f);
			// A hit counts only when the frame's HP loss is exactly ATK; a loss mixed with other
			// damage in the same frame does not count.
			hit |= hp - race.host.ccCurrHp == race.boss.attribute.ATK;
		}
		return hit;
	}

	[Theory]
	[InlineData(3, typeof(BossCar))]
	[InlineData(4, typeof(BossCopter))]
	public void BossRidesAheadAttacksIsHitAndDies(int level, Type kind)
	{
		Map1Controller race = RaceTests.StartRace(level);
		Boss boss = race.boss;
		Assert.IsType(kind, boss);
		Assert.Same(boss, race.levelInfo.boss);
		int deaths = 0;
		boss.onDeath += () => deaths++;
		// Without steering, the boss's attacks reach the player within 6 seconds; the next 8
		// seconds steer into rockets so the boss is hurt but stays alive.
		Assert.True(Fight(race, 6f, false));
		Fight(race, 8f, true);
		Assert.InRange(boss.GetHp(), 1, boss.template.maxHP - 1);
		Assert.Equal(boss.template.driveHeight, boss.transform.position.y);
		Assert.InRange(boss.transform.position.z - race.host.transform.position.z, boss.attribute.keepDistance - 1f, boss.attribute.keepDistance + 1f);
		Assert.Equal(1, boss.GetCurrentRace());
		// The loop hits until HP reaches 0, and the extra hit after death must not raise onDeath a
		// second time.
		while (boss.GetHp() > 0)
			boss.BeAttacked(race.host.transform, race.host);
		boss.BeAttacked(race.host.transform, race.host);
		Assert.Equal(1, deaths);
		// A dead boss reports race 0 and is deactivated.
		Assert.Equal(0, boss.GetCurrentRace());
		Assert.False(boss.gameObject.activeSelf);
	}

	[Fact]
	public void TheRaceEndStopsALivingBoss()
	{
		Map1Controller race = RaceTests.StartRace(3);
		while (!race.isCompleted)
		{
			// The player misses every rocket the boss drops: the boss lives to the end.
			foreach (Rocket rocket in race.gameWorldMap.GetComponentsInChildren<Rocket>(false))
				UnityEngine.Object.Destroy(rocket.gameObject);
			Host.Step(1f / 30f);
		}
		// HP still at maxHP shows that no rocket reached the boss.
		Assert.Equal(race.boss.template.maxHP, race.boss.GetHp());
		int hp = race.host.ccCurrHp;
		// For 16 seconds after the race ends, the living boss deals no damage and leaves no active
		// grenades.
		Host.Run(16f);
		Assert.Equal(hp, race.host.ccCurrHp);
		Assert.Empty(race.gameWorldMap.GetComponentsInChildren<BossCar.Grenade>(false));
	}

	[Fact]
	public void FollowOffsetComesFromMobility()
	{
		GameManagerTests.Fresh();
		BossTemplate template = BossTemplate.Tem("boss_car");
		// The template from Tem is changed in place below, so its mobility is saved here and put
		// back in finally.
		int mobility = template.mobility;
		try
		{
			// Each tuple is a mobility followed by the allowed range of maxFollowTargetOffset:
			// mobility 0 gives 3 to 4 and mobility 3 gives exactly 1, so the offset shrinks as
			// mobility grows.
			foreach ((int m, int lo, int hi) in new[] { (0, 3, 4), (3, 1, 1) })
			{
				template.mobility = m;
				Boss boss = Boss.Create(template);
				boss.target = new GameObject("target").transform;
				boss.Play();
				float maxX = 0f;
				for (int i = 0; i < 90; i++)
				{
					Host.Step(1f / 30f);
					maxX = Mathf.Max(maxX, Mathf.Abs(boss.transform.position.x));
				}
				Assert.InRange(boss.attribute.maxFollowTargetOffset, lo, hi);
				// Over 90 frames (3 seconds), the boss never strays further from x 0 than the
				// upper bound.
				Assert.InRange(maxX, 0f, hi);
				UnityEngine.Object.Destroy(boss.gameObject);
			}
		}
		finally
		{
			template.mobility = mobility;
		}
	}

	[Fact]
	public void CarCombosStayWithinBounds()
	{
		GameManagerTests.Fresh();
		Boss car = Boss.Create(BossTemplate.Tem("boss_car"));
		Transform map = new GameObject("map").transform;
		car.target = new GameObject("target").transform;
		car.target.SetParent(map, false);
		car.Play();
		var combos = new List<int>();
		int last = 0, combo = 0;
		float quiet = 0f;
		// The loop covers 40 seconds of frames.
		for (int i = 0; i < 30 * 40; i++)
		{
			Host.Step(1f / 30f);
			int n = map.GetComponentsInChildren<BossCar.Grenade>(false).Length;
			// combo adds each change in the count of active grenades; once more than 1 second
			// passes with no rise, the combo is closed. For example, 3 grenades in 0.5 s followed
			// by 1 s of quiet closes a combo of 3.
			combo += n - last;
			quiet = n > last ? 0f : quiet + 1f / 30f;
			last = n;
			if (quiet > 1f && combo > 0)
			{
				combos.Add(combo);
				combo = 0;
			}
		}
		// 40 seconds must hold at least five closed combos, each within attackMinComb and
		// attackMaxComb.
		Assert.True(combos.Count >= 5);
		Assert.All(combos, c => Assert.InRange(c, car.attribute.attackMinComb, car.attribute.attackMaxComb));
	}

	[Fact]
	public void GrenadeHitsThePlayerOrTheGroundOnce()
	{
		Map1Controller race = RaceTests.StartRace(3);
		MotorcycleHost host = race.host;
		int atk = race.boss.attribute.ATK;
		BossCar.Grenade Throw(Vector3 at)
		{
			GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Bosses/Grenade"), race.gameWorldMap.transform);
			go.transform.position = at;
			BossCar.Grenade grenade = go.AddComponent<BossCar.Grenade>();
			grenade.parentBoss = (BossCar)race.boss;
			grenade.ATK = atk;
			return grenade;
		}
		// Dropped 1 unit above the player, the grenade hits within two frames, takes exactly ATK
		// and is destroyed.
		BossCar.Grenade hit = Throw(host.transform.position + Vector3.up);
		Host.Step(1f / 30f);
		Host.Step(1f / 30f);
		Assert.Equal(host.maxHp - atk, host.ccCurrHp);
		Assert.True(hit == null);

		// Thrown 3 units ahead and 0.3 units up, it falls behind the player without touching it,
		// and it is gone after hitting the ground.
		BossCar.Grenade ground = Throw(host.transform.position + new Vector3(0f, 0.3f, 3f));
		Host.Run(0.3f);
		Assert.True(ground.transform.position.z < host.transform.position.z);
		Assert.Equal(host.maxHp - atk, host.ccCurrHp);
		Host.Run(0.3f);
		Assert.True(ground == null);
	}
}
