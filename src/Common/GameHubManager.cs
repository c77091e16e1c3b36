using System;
using System.Globalization;

namespace Common
{
	/// <summary>
	/// The hub's activities: the sign-in streak, with its rewards from the sign-in table.
	/// </summary>
	public class GameHubManager
	{
		private static GameHubManager sInstance;

		public HubData HubData = new HubData();

		public static GameHubManager GetInstance()
		{
			if (sInstance == null)
			{
				sInstance = new GameHubManager();
			}
			return sInstance;
		}

		/// <summary>
		/// Takes today's sign-in: a streak that is not running starts today, and the day's row of the
		/// sign-in table (key = the day's number) is given. False, and nothing given, when today's is
		/// taken, every day is taken or the period has ended.
		/// </summary>
		public static bool TakeSignin()
		{
			HubData data = GameHubManager.GetInstance().HubData;
			DateTime now = GameTimeManager.GetInstance().GetCurrentDateTime();
			if (data.hub_signin_today_taken || data.hub_signin_days >= data.hub_signin_max_days || now >= data.hub_signin_end_time)
			{
				return false;
			}
			if (data.hub_signin_days == 0)
			{
				GameDataManager.GetInstance().LobbyData.signin_hub_date_time = now.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			data.hub_signin_days++;
			data.hub_signin_today_taken = true;
			SigninTemplate reward = SigninTemplate.Tem(data.hub_signin_days);
			GameManager.AddCoin(reward.coinRewardCount, "signin");
			GameManager.AddGem(reward.gemRewardCount, "signin");
			if (reward.weaponReward != null)
			{
				ShopDataWeapon.list.Find(sd => sd.key == reward.weaponReward.key).Get("signin");
			}
			if (reward.motorReward != null)
			{
				ShopDataMotorcycle.list.Find(sd => sd.key == reward.motorReward.key).Get("signin");
			}
			return true;
		}
	}

	/// <summary>
	/// The sign-in streak, kept in the save; the days and the period come from the sign-in table and
	/// the game config (row 6062: the period's end).
	/// </summary>
	public class HubData
	{
		public int hub_signin_max_days
		{
			get
			{
				return SigninTemplate.Dic().Count;
			}
		}

		public DateTime hub_signin_end_time
		{
			get
			{
				return DateTime.Parse(GameDataManager.GetInstance().GetGameConfigString(6062), CultureInfo.InvariantCulture);
			}
		}

		public int hub_signin_days
		{
			get
			{
				return YHPlayerPrefs.GetInt("hub_signin_days");
			}
			set
			{
				YHPlayerPrefs.SetInt("hub_signin_days", value);
			}
		}

		public bool hub_signin_today_taken
		{
			get
			{
				return YHPlayerPrefs.GetInt("hub_signin_today_taken") == 1;
			}
			set
			{
				YHPlayerPrefs.SetInt("hub_signin_today_taken", value ? 1 : 0);
			}
		}
	}
}
