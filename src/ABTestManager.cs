using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Set and SetWithWeights pick a variant for a feature the first time a player meets it and keep it
/// in the save (YHPlayerPrefs, key "abtest_" + name), so the player keeps that variant from then on.
/// Fixed pins a value for a feature that is not under test. Get returns the variant, 0 for a
/// feature that was never set. The overloads without a name use the calling method's name.
/// </summary>
public static class ABTestManager {
	// 每种功能需要A/B测试的方法
	static Dictionary<string, int> functions = new Dictionary<string, int>();

	public static string autoName {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { return new System.Diagnostics.StackFrame(2).GetMethod().Name; }
	}

	// 添加需要A/B测试的方法名称及变体个数
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void Set(int variantCount) {
		Set(autoName, variantCount);
	}
	public static void Set(string name, int variantCount) {
		// Equal weights: every variant as likely.
		int[] weights = new int[variantCount];
		for (int i = 0; i < variantCount; ++i) {
			weights[i] = 1;
		}
		SetWithWeights(name, weights);
	}

	public static void SetWithWeights(string name, params int[] weights) {
		int variant = YHPlayerPrefs.GetInt("abtest_" + name, -1);
		if (variant < 0) {
			int total = 0;
			for (int i = 0; i < weights.Length; ++i) {
				total += weights[i];
			}
			int r = Random.Range(0, total);
			variant = 0;
			for (int i = 0; i < weights.Length; ++i) {
				if (r < weights[i]) {
					variant = i;
					break;
				}
				r -= weights[i];
			}
			YHPlayerPrefs.SetInt("abtest_" + name, variant);
			Log("new variant " + name + " = " + variant);
		}
		functions[name] = variant;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static void SetWithWeights(params int[] weights) {
		SetWithWeights(autoName, weights);
	}

	// 如果这个功能不做A/B测试，就总是返回同一个值
	public static void Fixed(string name, int value) {
		functions[name] = value;
	}

	// 获取测试变体index
	public static int Get(string name) {
		int variant;
		return functions.TryGetValue(name, out variant) ? variant : 0;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int Get() { return Get(autoName); }

	// ab test 实时信息
	public static string abtValue {
		get {
			List<string> items = new List<string>();
			foreach (KeyValuePair<string, int> kv in functions) {
				items.Add(kv.Key + "=" + kv.Value);
			}
			return string.Join(",", items.ToArray());
		}
	}
	public static string ToString() { return abtValue; }

	static void Log(string log) {
		Debug.Log("[ABTest] " + log);
	}
}
