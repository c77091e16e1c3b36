using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timers the screens listen to (Timer_BySecond: once a second of game time) and the debug options.
/// Lives across scenes.
/// </summary>
public class PlayerPrefsManager : MonoBehaviour
{
	public const string Timer_BySecond = "Timer_BySecond";

	private static PlayerPrefsManager sInstance;

	public static PlayerPrefsManager Instance
	{
		get
		{
			if (sInstance == null)
			{
				GameObject go = new GameObject("PlayerPrefsManager");
				DontDestroyOnLoad(go);
				sInstance = go.AddComponent<PlayerPrefsManager>();
			}
			return sInstance;
		}
	}

	public DebugOptionsInfo mDebugOptionsInfo = new DebugOptionsInfo();

	private readonly Dictionary<string, Action> mTickListeners = new Dictionary<string, Action>();

	public void AddTickListener(string timer, Action listener)
	{
		Action listeners;
		mTickListeners.TryGetValue(timer, out listeners);
		mTickListeners[timer] = listeners + listener;
	}

	private void Awake()
	{
		InvokeRepeating("TickBySecond", 1f, 1f);
	}

	/// <summary>
	/// A listener whose object has been destroyed (a closed panel) is dropped instead of called.
	/// </summary>
	private void TickBySecond()
	{
		Action listeners;
		if (!mTickListeners.TryGetValue(Timer_BySecond, out listeners) || listeners == null)
		{
			return;
		}
		foreach (Action listener in listeners.GetInvocationList())
		{
			if (listener.Target is UnityEngine.Object target && target == null)
			{
				mTickListeners[Timer_BySecond] -= listener;
			}
			else
			{
				listener();
			}
		}
	}
}

/// <summary>
/// Options a tester can change.
/// </summary>
public class DebugOptionsInfo
{
	/// <summary>
	/// How long a task group may stay past its end before it counts as stale (logged by the panel).
	/// </summary>
	public double RefreshTaskTimeHours = 24;
}
