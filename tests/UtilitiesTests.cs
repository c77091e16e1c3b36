/*
 * Tests the utility layer: MegaNumber, YHUtils geometry, hierarchy and colour helpers,
 * YHPlayerPrefs persistence, ABTestManager variants and the LiteFSM state machine. The save lives
 * under the directory named by GAME_DATA_DIR. FreshSave points that at a new temporary directory,
 * and Restart imitates a new process, so the next read comes from disk. Persistence tests write,
 * call Restart, then read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ALVOFEN;
using UnityEngine;
using Xunit;

public class UtilitiesTests
{
	// A new process: engine and unsaved prefs dropped, the save read again from GAME_DATA_DIR.
	internal static void Restart()
	{
		Host.Reset();
		// Reflection on a private static field: if sJsonRoot is renamed, GetField returns null and
		// this line throws.
		typeof(YHPlayerPrefs).GetField("sJsonRoot", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	internal static void FreshSave()
	{
		// The "N" format is 32 hex digits without hyphens, so every call gets its own directory.
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "util-tests-" + Guid.NewGuid().ToString("N")));
		Restart();
	}

	[Fact]
	public void MegaNumberParsesAddsAndPrintsAcrossSteps()
	{
		MegaNumber n = MegaNumber.Parse("1.5e4");
		// Each step is a factor of 1000 with its own letter: 15000 is 15.0 at step B, while 999
		// stays at step 1 and prints bare.
		Assert.Equal("15.0B", n.ToString());
		Assert.Equal(15000f, n.floatValue);
		Assert.True(n > MegaNumber.Parse("999") && MegaNumber.Parse("999") > MegaNumber.zero);

		// 999 + 1 moves up a step, taking 1 away moves back down.
		MegaNumber m = MegaNumber.Parse("999");
		m.Add(MegaNumber.Parse("1"));
		Assert.Equal(2, m.currentStep);
		Assert.Equal("1.0B", m.ToString());
		m.subtract(MegaNumber.Parse("1"));
		Assert.Equal(1, m.currentStep);
		Assert.Equal("999", m.ToString());

		m = MegaNumber.Parse("2.5e6");
		// 2.5e6 × 1000 = 2.5e9 prints as "2.5D"; divided by 4 it is 6.25e8, which prints as
		// "625.0C".
		m.multiply(1000);
		Assert.Equal("2.5D", m.ToString());
		m.divide(4);
		Assert.Equal("625.0C", m.ToString());
		// A smaller step's remainder rounds the sum up by one thousandth of the larger step.
		Assert.Equal(MegaNumber.Parse("1.002e3"), MegaNumber.Parse("1e3") + MegaNumber.Parse("1.5"));
		// Past six steps apart the smaller operand is dropped.
		Assert.Equal(MegaNumber.Parse("2e30"), MegaNumber.Parse("1.5") + MegaNumber.Parse("2e30"));
		Assert.Equal(MegaNumber.Parse("2e30"), MegaNumber.Parse("2e30") - MegaNumber.Parse("1.5"));
		// Above step 18 two decimals are kept.
		Assert.Equal(MegaNumber.Parse("1.23e57"), MegaNumber.Parse("1.234e57"));
		// 1.234e57 is 1000^19 times 1.234, which is step 20, past 18, so it holds 1.23.
		Assert.Equal("1.23SA", MegaNumber.Parse("1.234e57").ToString());
	}

	/// <summary>
	/// A 3 × 3 square with a 1 × 2 notch cut from the middle of its top edge, listed anticlockwise;
	/// its area is 9 − 2 = 7.
	/// </summary>
	static readonly Vector2[] U = { new Vector2(0, 0), new Vector2(3, 0), new Vector2(3, 3), new Vector2(2, 3),
		new Vector2(2, 1), new Vector2(1, 1), new Vector2(1, 3), new Vector2(0, 3) };

	static void AssertTriangulated(Vector2[] poly)
	{
		int[] tris;
		// A polygon of n vertices must give n − 2 triangles, each with the polygon's winding and
		// its centroid inside, and their areas must add up to the polygon's.
		Assert.True(YHUtils.Polygon2Triangles2D(poly, out tris));
		Assert.Equal((poly.Length - 2) * 3, tris.Length);
		float sum = 0;
		for (int i = 0; i < tris.Length; i += 3)
		{
			Vector2 a = poly[tris[i]], b = poly[tris[i + 1]], c = poly[tris[i + 2]];
			Assert.True(YHUtils.IsPointOnLine2D(c, a, b) > 0);	// same winding as the polygon
			Assert.True(YHUtils.IsPointInPoly2D((a + b + c) / 3, poly));
			sum += YHUtils.CalcTriangleArea2D(a, b, c);
		}
		Assert.Equal(YHUtils.CalcPolygonArea2D(poly), sum, 3);
	}

	[Fact]
	public void ConcavePolygonCutsIntoPiecesPerSideAndTriangulates()
	{
		Assert.Equal(7f, YHUtils.CalcPolygonArea2D(U));
		AssertTriangulated(U);

		List<YHUtils.PolygonPointSet> pieces;
		// Cutting at y = 2, above lie the prongs at x 0–1 and x 2–3, area 1 each; below lies the 3
		// × 2 band minus the notch's 1 × 1, area 5.
		Assert.True(YHUtils.CutPolygon2D(new Vector2(-1, 2), new Vector2(4, 2), U, out pieces));
		// Above the line: the two prongs; below: one piece with the notch.
		Assert.Equal(3, pieces.Count);
		Assert.Equal(2, pieces.FindAll(p => p.Side == 1 && YHUtils.CalcPolygonArea2D(p.Points.ToArray()) == 1f).Count);
		YHUtils.PolygonPointSet below = pieces.Find(p => p.Side == -1);
		Assert.Equal(5f, YHUtils.CalcPolygonArea2D(below.Points.ToArray()), 4);
		AssertTriangulated(below.Points.ToArray());

		// The cut takes 0.5 off each side; pieces under the minimum area are dropped.
		Assert.True(YHUtils.CutPolygon2D(new Vector2(-1, 2), new Vector2(4, 2), 0.5f, 0.6f, U, out pieces));
		Assert.Single(pieces);
		Assert.Equal(4f, YHUtils.CalcPolygonArea2D(pieces[0].Points.ToArray()), 4);

		Assert.False(YHUtils.CutPolygon2D(new Vector2(-1, 5), new Vector2(4, 5), U, out pieces));
	}

	[Fact]
	public void HelpersFindObjectsAndInvertColours()
	{
		Host.Reset();
		GameObject root = new GameObject("root");
		Transform deep = YHUtils.CreateTransform("deep", YHUtils.CreateTransform("mid", root.transform));
		deep.gameObject.AddComponent<BoxCollider>();
		// "deep" is a grandchild of root: the plain lookup does not reach it, but the all-children
		// one does.
		Assert.Null(YHUtils.FindGameObjectByName(root, "deep"));
		Assert.Same(deep.gameObject, YHUtils.FindGameObjectByNameInAllChildren(root, "deep"));
		Assert.NotNull(YHUtils.FindComponent<BoxCollider>(root, "deep"));

		float h, s, v;
		YHUtils.RGB2HSV(new Color(1f, 0f, 0.5f, 1f), out h, out s, out v);
		// The alpha passed to HSV2RGB comes through unchanged, and the round trip restores the
		// colour within 1e-5.
		Color c = YHUtils.HSV2RGB(h, s, v, 0.5f);
		Assert.Equal(new[] { 1f, 0f, 0.5f, 0.5f }, new[] { c.r, c.g, c.b, c.a }, (x, y) => Math.Abs(x - y) < 1e-5f);
		// A dim red: saturation is the chroma over the largest channel.
		YHUtils.RGB2HSV(new Color(0.5f, 0.25f, 0.25f, 1f), out h, out s, out v);
		// The largest channel is 0.5 and the smallest 0.25, so the chroma is 0.25 and s = 0.25 /
		// 0.5 = 0.5, v = 0.5, and red as the largest channel gives hue 0.
		Assert.Equal(new[] { 0f, 0.5f, 0.5f }, new[] { h, s, v });
		c = YHUtils.HSV2RGB(h, s, v);
		Assert.Equal(new[] { 0.5f, 0.25f, 0.25f }, new[] { c.r, c.g, c.b }, (x, y) => Math.Abs(x - y) < 1e-5f);

		// Four segments give five points; at t = 0.5 the quadratic gives 0.25·(0,0) + 0.5·(1,2) +
		// 0.25·(2,0) = (1,1).
		List<Vector2> curve = YHUtils.BezierCurve(4, Vector2.zero, new Vector2(1, 2), new Vector2(2, 0));
		Assert.Equal(5, curve.Count);
		Assert.Equal(new Vector2(1, 1), curve[2]);
	}

	[Fact]
	public void SaveSurvivesARestart()
	{
		FreshSave();
		YHPlayerPrefs.SetInt("coins", 42);
		YHPlayerPrefs.SetFloat("speed", 1.5f);
		YHPlayerPrefs.SetString("name", "rider");
		YHPlayerPrefs.SetString("gone", "x");
		YHPlayerPrefs.DeleteKey("gone");
		// A deleted key stays gone across the restart, so its default comes back; values are
		// stored as JSON strings, as "42" shows.
		Restart();
		Assert.Equal(42, YHPlayerPrefs.GetInt("coins"));
		Assert.Equal(1.5f, YHPlayerPrefs.GetFloat("speed"));
		Assert.Equal("rider", YHPlayerPrefs.GetString("name"));
		Assert.Equal("dflt", YHPlayerPrefs.GetString("gone", "dflt"));
		Assert.Contains("\"coins\":\"42\"", YHPlayerPrefs.ToJson());
		YHPlayerPrefs.Clear();
		Assert.Equal(7, YHPlayerPrefs.GetInt("coins", 7));
	}

	[Fact]
	public void AbVariantIsKeptAndZeroWeightsAreNeverPicked()
	{
		FreshSave();
		ABTestManager.Set("feature", 1000);
		int variant = ABTestManager.Get("feature");
		Restart();
		// A second Set of the same name after the restart keeps the saved variant.
		ABTestManager.Set("feature", 1000);
		Assert.Equal(variant, ABTestManager.Get("feature"));

		for (int i = 0; i < 20; ++i)
		{
			// Only weight 1 is non-zero, so variant 1 is picked every time.
			ABTestManager.SetWithWeights("weighted" + i, 0, 5, 0);
			Assert.Equal(1, ABTestManager.Get("weighted" + i));
		}
		ABTestManager.Fixed("pinned", 2);
		Assert.Equal(2, ABTestManager.Get("pinned"));
		Assert.Equal(0, ABTestManager.Get("never set"));

		// Without a name the calling method's name is used.
		ABTestManager.SetWithWeights(0, 1);
		Assert.Equal(1, ABTestManager.Get());
		Assert.Contains("AbVariantIsKeptAndZeroWeightsAreNeverPicked=1", ABTestManager.abtValue);
	}

	class LoggedState : LiteFSMState
	{
		/// <summary>
		/// Must be set before the state is entered, or the enter and exit calls throw.
		/// </summary>
		public List<string> log;
		public override void OnNotifyEnter() { log.Add("enter " + Name); }
		public override void OnNotifyExit() { log.Add("exit " + Name); }
	}

	[Fact]
	public void StateChangeExitsBeforeEnteringAndUpdateAdvances()
	{
		List<string> log = new List<string>();
		LiteFSM fsm = new LiteFSM();
		fsm.AddState(new LoggedState { Name = "running", log = log });
		fsm.AddState(new LoggedState { Name = "turning", log = log, OnUpdate = s => log.Add("update " + s.Name) });
		fsm.ChangeState("running");
		fsm.ChangeState("turning");
		Assert.Equal(new[] { "enter running", "exit running", "enter turning" }, log);
		LiteFSMState turning = fsm.CurrentState;
		// LastState holds the previous state's name, and Performer holds the machine that owns the
		// state.
		Assert.Equal("running", turning.LastState);
		Assert.Same(fsm, turning.Performer);

		fsm.Update(0.25f);
		fsm.Update(0.5f);
		Assert.Equal(2, turning.LoopTimes);
		// LoopTimes counts updates, TickTime sums their deltas (0.25 + 0.5 = 0.75), and DeltaTime
		// keeps the last one; OnUpdate runs on each update.
		Assert.Equal(0.75f, turning.TickTime);
		Assert.Equal(0.5f, turning.DeltaTime);
		Assert.Equal("update turning", log[log.Count - 1]);
	}
}
