/*
 * Shows a days, hours, minutes and seconds countdown to the end time held in game config 6060, and
 * hides the text once that time has passed.
 */
using System;
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameSceneNationalDayButton : MonoBehaviour
{
	public Text countdownText;
	private void Awake()
	{
		// Runs only when config 6061 is positive and table event 100000 has start and end times;
		// the countdown itself still reads its end from config 6060.
		if (GameDataManager.GetInstance().GetGameConfigInt(6061) > 0)
		{
			NationalDayEvent nationalDayEvent = TableManager.GetInstance().NationalDayEvents[100000];
			if (nationalDayEvent != null && nationalDayEvent.startTime != "" && nationalDayEvent.endTime != "")
			{
				DateTime endTime;
				if (DateTime.TryParse(GameDataManager.GetInstance().GetGameConfigString(6060), out endTime))
				{
					// Ticks once now so the text is filled before the time manager's first
					// callback.
					this.OnTickBySecond();
					GameTimeManager.GetInstance().SubscribeTimeReachBySecond(endTime, this.OnTickBySecond);
				}
			}
		}
	}

	private void OnTickBySecond()
	{
		if (!this.countdownText)
		{
			return;
		}
		DateTime endTime;
		// Re-parsed on each tick; an unparsable value leaves the text as it was.
		if (DateTime.TryParse(GameDataManager.GetInstance().GetGameConfigString(6060), out endTime))
		{
			TimeSpan timeSpan = endTime.Subtract(GameTimeManager.GetInstance().GetCurrentDateTime());
			if (timeSpan.TotalSeconds >= 0.0)
			{
				// For example, 9 days 3 hours shows "9D 3H 0M 0S".
				this.countdownText.text = $"{timeSpan.Days}D {timeSpan.Hours}H {timeSpan.Minutes}M {timeSpan.Seconds}S";
				return;
			}
			else
			{
				this.countdownText.gameObject.SetActive(false);
			}
		}
	}
}
