using System;
using System.Collections.Generic;
using UnityEngine;

namespace Common
{
	/// <summary>
	/// The game's clock: the date and time now, running on with the frames (real time, not scaled),
	/// and timers that call back once a second until a given time is reached.
	/// </summary>
	public class GameTimeManager : MonoBehaviour
	{
		private class TimeReachSubscriber
		{
			public DateTime endTime;

			public Action action;
		}

		private static GameTimeManager sInstance;

		private DateTime mStartDateTime;

		private float mStartRealtime;

		private float mNextTickRealtime;

		private List<TimeReachSubscriber> mSubscribers = new List<TimeReachSubscriber>();

		/// <summary>
		/// Made on first use, on an object that lives across scenes.
		/// </summary>
		public static GameTimeManager GetInstance()
		{
			if (!sInstance)
			{
				GameObject go = new GameObject("GameTimeManager");
				DontDestroyOnLoad(go);
				sInstance = go.AddComponent<GameTimeManager>();
			}
			return sInstance;
		}

		private void Awake()
		{
			this.SetCurrentDateTime(DateTime.Now);
			this.mNextTickRealtime = Time.unscaledTime + 1f;
		}

		public DateTime GetCurrentDateTime()
		{
			return this.mStartDateTime.AddSeconds(Time.unscaledTime - this.mStartRealtime);
		}

		/// <summary>
		/// Sets the clock, as a time sync does; it runs on from there.
		/// </summary>
		public void SetCurrentDateTime(DateTime dateTime)
		{
			this.mStartDateTime = dateTime;
			this.mStartRealtime = Time.unscaledTime;
		}

		/// <summary>
		/// Calls the action once a second until the end time; the call made at or after the end time is
		/// the last. A timer whose owner object is destroyed stops.
		/// </summary>
		public void SubscribeTimeReachBySecond(DateTime endTime, Action action)
		{
			TimeReachSubscriber subscriber = new TimeReachSubscriber();
			subscriber.endTime = endTime;
			subscriber.action = action;
			this.mSubscribers.Add(subscriber);
		}

		private void Update()
		{
			if (Time.unscaledTime < this.mNextTickRealtime)
			{
				return;
			}
			this.mNextTickRealtime = Time.unscaledTime + 1f;
			DateTime now = this.GetCurrentDateTime();
			foreach (TimeReachSubscriber subscriber in this.mSubscribers.ToArray())
			{
				UnityEngine.Object owner = subscriber.action.Target as UnityEngine.Object;
				if (!ReferenceEquals(owner, null) && owner == null)
				{
					this.mSubscribers.Remove(subscriber);
					continue;
				}
				subscriber.action();
				if (now >= subscriber.endTime)
				{
					this.mSubscribers.Remove(subscriber);
				}
			}
		}
	}
}
