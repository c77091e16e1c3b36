using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every Get returns variant 0, and the Set, SetWithWeights and Fixed calls keep nothing, so all
/// players get the same variant.
/// </summary>
public static class ABTestManager {
	// 每种功能需要A/B测试的方法
	static Dictionary<string, int> functions = new Dictionary<string, int>();

	public static string autoName { get { return ""; } }

	// 添加需要A/B测试的方法名称及变体个数
	public static void Set(int variantCount) {
	}
	public static void Set(string name, int variantCount) {
	}

	public static void SetWithWeights(string name, params int[] weights) {
	}
	public static void SetWithWeights(params int[] weights) {
	}

	// 如果这个功能不做A/B测试，就总是返回同一个值
	public static void Fixed(string name, int value) {
	}

	// 获取测试变体index
	public static int Get(string name) { return 0; }
	public static int Get() { return 0; }

	// ab test 实时信息
	public static string abtValue { get { return ""; } }
	public static string ToString() { return ""; }

	static void Log(string log) {
	}
}
