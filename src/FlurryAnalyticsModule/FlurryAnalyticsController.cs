/*
 * Sends statistics events marked for Flurry to the analytics API shared object, and keeps the
 * analytics user id equal to the login model's PersId. Init does nothing outside release content
 * builds or when no IFlurryAnalyticsApi shared object is found. Otherwise it fetches the
 * statistics controller and login model, initialises the API and subscribes to their events.
 * HandleEvent picks parameters by event id: id 1 becomes a payment, ids 2, 61 and 63 build their
 * dictionaries from StatisticsData, and other events use their own key/value pairs or no
 * parameters. Dispose unsubscribes both handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using StatisticsModule;

namespace FlurryAnalyticsModule
{
	public class FlurryAnalyticsController : SharedObject
	{
		private StatisticsController statisticsController_;
		private IFlurryAnalyticsApi flurry_;
		private LoginModel loginModel_;

		private const string FLURRY_ANDROID_KEY = "YOUR_FLURRY_ANDROID_API_KEY";
		private const string FLURRY_IOS_KEY = "YOUR_FLURRY_IOS_API_KEY";

		public override void Init()
		{
			if (!CompileConstants.CONTENT_IS_RELEASE)
			{
				return;
			}
			// Returning here leaves statisticsController_ and loginModel_ null, which is why
			// Dispose checks them.
			if (!this.TrtGetSharedObject(out this.flurry_))
			{
				return;
			}

			this.GetSharedObject(out this.statisticsController_);
			this.GetSharedObject(out this.loginModel_);
			// Android builds use the Android key and all others the iOS key; logging is enabled
			// and the session window keeps its default.
			this.flurry_.Init(CompileConstants.ANDROID ? FLURRY_ANDROID_KEY : FLURRY_IOS_KEY, DataStorage.version, true);

			this.statisticsController_.Invoked += HandleEvent;
			// With no PersId yet, the user id is set later from the change event; the handler
			// stays subscribed until Dispose.
			if (string.IsNullOrEmpty(this.loginModel_.PersId))
			{
				this.loginModel_.PersIdChanged += HandlePersIdChanged;
			}
			else
			{
				this.flurry_.SetUserId(this.loginModel_.PersId);
			}
		}

		private void HandlePersIdChanged()
		{
			this.flurry_.SetUserId(this.loginModel_.PersId);
		}

		private void HandleEvent(EventArgs args)
		{
			// Events without the flurry flag are ignored.
			if (!args.flurry)
			{
				return;
			}
			Log.Info("Flurry: Handle {0}", args);

			if (args.id == 1)
			{
				this.LogPayment(args.name);
				// Payments are fully logged by LogPayment, so nothing else is sent for id 1.
				return;
			}

			Dictionary<string, string> dic = null;
			if (args.id == 2)
			{
				GetFirstBuyInfo(out dic);
			}
			if (args.id == 61)
			{
				GetLevelUpInfo(out dic);
			}
			if (args.id == 63)
			{
				GetFirstDeathInfo(out dic);
			}

			// A dictionary built for ids 2, 61 or 63 wins over any valuePairs on the event.
			if (dic != null)
			{
				this.flurry_.LogEventWithParameters(args.name, dic);
			}
			else if (args.valuePairs != null)
			{
				dic = new Dictionary<string, string>();
				// valuePairs alternates key and value, so {"a","1","b","2"} gives a=1 and b=2; a
				// repeated key keeps its last value.
				for (int i = 0, count = args.valuePairs.Length; i < count; i += 2)
				{
					dic[args.valuePairs[i]] = args.valuePairs[i + 1];
				}
				this.flurry_.LogEventWithParameters(args.name, dic);
			}
			else
			{
				// Events with no parameters are logged by args.code rather than args.name.
				this.flurry_.LogEvent(args.code);
			}
		}

		private void LogPayment(string name)
		{
			// Android sends a payment record with quantity 1; other platforms log the purchase as
			// a named event with parameters.
			if (CompileConstants.ANDROID)
			{
				string contentType;
				string contentId;
				StatisticsData.TryGet("PURHASE_CONTENT_TYPE", out contentType);
				StatisticsData.TryGet("PURHASE_CONTENT_ID", out contentId);
				string revenueStr;
				StatisticsData.TryGet("PURHASE_REVENUE", out revenueStr);
				string currency;
				StatisticsData.TryGet("PURHASE_CURRENCY", out currency);
				string orderId;
				StatisticsData.TryGet("PURHASE_ORDER_ID", out orderId);
				double revenue;
				// A missing or non-numeric revenue string leaves revenue at 0.
				double.TryParse(revenueStr, out revenue);
				Log.Info("Flurry: LogPayment {0} {1}", contentType, contentId);
				this.flurry_.LogPayment(contentType, contentId, 1, revenue, currency, orderId, null);
			}
			else
			{
				// ios
				Dictionary<string, string> dic = new Dictionary<string, string>();
				// Each StatisticsData key is given with the parameter name it takes in the event
				// dictionary.
				StatisticsData.TrySet(dic, "PURHASE_CONTENT_TYPE", "af_content_type");
				StatisticsData.TrySet(dic, "PURHASE_CONTENT_ID", "af_content_id");
				StatisticsData.TrySet(dic, "PURHASE_REVENUE", "af_revenue");
				StatisticsData.TrySet(dic, "PURHASE_CURRENCY", "af_currency");
				StatisticsData.TrySet(dic, "PURHASE_ORDER_ID", "af_order_id");
				this.flurry_.LogEventWithParameters(name, dic);
			}
		}

		private void GetFirstBuyInfo(out Dictionary<string, string> dic)
		{
			dic = new Dictionary<string, string>();
			StatisticsData.TrySet(dic, "LOT_ID", "af_lot_id");
			StatisticsData.TrySet(dic, "PLAYER_LEVEL", "af_player_level");
			StatisticsData.TrySet(dic, "SESSION_PLAY_TIME", "af_session_play_time");
			StatisticsData.TrySet(dic, "DAYS_FROM_REGISTRATION", "af_days_from_registration");
			StatisticsData.TrySet(dic, "PURHASE_CONTENT_ID", "af_content_id");
			StatisticsData.TrySet(dic, "MAP_ID", "af_map_id");
			StatisticsData.TrySet(dic, "PLAY_TIME_INTERVAL", "af_play_time_interval");
		}

		private void GetLevelUpInfo(out Dictionary<string, string> dic)
		{
			dic = new Dictionary<string, string>();
			StatisticsData.TrySet(dic, "SESSION_PLAY_TIME", "af_session_play_time");
			StatisticsData.TrySet(dic, "DAYS_FROM_REGISTRATION", "af_days_from_registration");
			StatisticsData.TrySet(dic, "PLAY_TIME_INTERVAL", "af_play_time_interval");
			StatisticsData.TrySet(dic, "PLAYER_LEVEL", "af_player_level");
			StatisticsData.TrySet(dic, "SESSIONS_COUNT", "af_sessions_count");
		}

		private void GetFirstDeathInfo(out Dictionary<string, string> dic)
		{
			dic = new Dictionary<string, string>();
			StatisticsData.TrySet(dic, "PLAYER_LEVEL", "af_player_level");
			StatisticsData.TrySet(dic, "DEATH_REASON", "af_death_reason");
			StatisticsData.TrySet(dic, "ACTIVE_QUEST_ID", "af_active_quest_id");
			StatisticsData.TrySet(dic, "KILLER_MOB_ID", "af_killer_mob_id");
		}

		public override void Dispose()
		{
			// Both checks cover an Init that returned before these fields were fetched.
			if (this.statisticsController_ != null)
			{
				this.statisticsController_.Invoked -= HandleEvent;
			}
			if (this.loginModel_ != null)
			{
				this.loginModel_.PersIdChanged -= HandlePersIdChanged;
			}
		}
	}
}
