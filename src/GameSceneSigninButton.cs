/*
 * Keeps a dot hint badge on the home menu while the hub sign-in event runs, the day cap is not
 * reached and today's sign-in is not yet taken. Start caches the cap, ticks once and subscribes
 * the same check against the event end time. Each check may also reset the hub's streak fields.
 * The badge is removed when any condition fails or when the object is destroyed.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameSceneSigninButton : MonoBehaviour
{
	private GameObject mHomeDotHint;
	private int mMaxSigninTimes;

	private void Start()
	{
		// A cap that is already positive before Start is kept; only a non-positive one is read
		// from hub data.
		if (this.mMaxSigninTimes <= 0)
		{
			this.mMaxSigninTimes = GameHubManager.GetInstance().HubData.hub_signin_max_days;
		}
		this.OnTickBySecond();
		GameTimeManager.GetInstance().SubscribeTimeReachBySecond(GameHubManager.GetInstance().HubData.hub_signin_end_time, new Action(this.OnTickBySecond));
	}

	private void OnDestroy()
	{
		if (this.mHomeDotHint)
		{
			DotHint.Remove(this.mHomeDotHint);
			this.mHomeDotHint = null;
		}
	}

	private void OnTickBySecond()
	{
		TimeSpan timeLeft = GameHubManager.GetInstance().HubData.hub_signin_end_time.Subtract(GameTimeManager.GetInstance().GetCurrentDateTime());
		if (timeLeft.TotalSeconds > 0.0)
		{
			if (GameHubManager.GetInstance().HubData.hub_signin_days < this.mMaxSigninTimes)
			{
				bool showBadge = false;
				DateTime streakStart;
				if (GameDataManager.GetInstance().LobbyData.signin_hub_date_time != "" && DateTime.TryParse(GameDataManager.GetInstance().LobbyData.signin_hub_date_time, out streakStart))
				{
					// This is the days elapsed since the streak start minus the days already
					// counted. A streak started 3.5 days ago with 2 counted gives 1.5, so the
					// count resets to 0 and today is marked untaken; a result of 0.5 only marks
					// today untaken.
					double uncountedDays = GameTimeManager.GetInstance().GetCurrentDateTime().Subtract(streakStart).TotalDays - GameHubManager.GetInstance().HubData.hub_signin_days;
					if (uncountedDays > 0.0)
					{
						if (uncountedDays >= 1.0)
						{
							GameHubManager.GetInstance().HubData.hub_signin_days = 0;
						}
						GameHubManager.GetInstance().HubData.hub_signin_today_taken = false;
					}
				}
				if (!GameHubManager.GetInstance().HubData.hub_signin_today_taken)
				{
					showBadge = true;
				}
				if (showBadge)
				{
					// The badge is created once and reused on later ticks.
					if (!this.mHomeDotHint)
					{
						GameObject badge = DotHintRuntime.GetInstance().MainScene.GetBadge(DotHintRuntime.MainScene.HomeMenu);
						this.mHomeDotHint = DotHint.Add(badge, new Vector3(1.15f, 1.15f, 0f));
						return;
					}
				}
				else
				{
					if (this.mHomeDotHint)
					{
						DotHint.Remove(this.mHomeDotHint);
						this.mHomeDotHint = null;
					}
				}
				return;
			}
			if (this.mHomeDotHint)
			{
				DotHint.Remove(this.mHomeDotHint);
				this.mHomeDotHint = null;
			}
			return;
		}
		if (this.mHomeDotHint)
		{
			DotHint.Remove(this.mHomeDotHint);
			this.mHomeDotHint = null;
		}
	}
}
