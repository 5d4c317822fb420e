/*
 * Forwards statistics events to the AppsFlyer SDK. OnDataLoaded gets the shared
 * StatisticsController and subscribes HandleAsyncEvent to it. It then creates a persistent proxy
 * object that carries AppsFlyerTrackerCallbacks, calls the platform-specific Register and reports
 * one event. HandleAsyncEvent ignores events not flagged for AppsFlyer. It sends four timeline ids
 * as fixed rich events, each with its own parameter set built through StatisticsData.TrySet, and
 * forwards any other event by its own code. Dispose unsubscribes and destroys the proxy, so it
 * undoes OnDataLoaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SolleTo.Utils;
using StatisticsModule;

namespace AppsFlyerModule {
	public abstract class AppsFlyerController : SharedObject {
		/// <summary>
		/// The same string names the proxy GameObject and is passed to the SDK in the Android
		/// Register as the callback target, so the two uses must stay identical.
		/// </summary>
		public const string APPS_FLYER_PROXY_NAME = "AppsFlyerTrackerCallbacks";

		private GameObject proxy_;
		private StatisticsController statisticsController_;


		#region Init
		public static void InitModule(int layer) {
			// Registers AppsFlyerControllerAndroid under the AppsFlyerController type on the given
			// layer.
			Shared.AddAlias<AppsFlyerControllerAndroid, AppsFlyerController>(layer);
		}


		/// <summary>
		/// Both fields are set only in OnDataLoaded, so the null checks let Dispose run even if
		/// data never loaded.
		/// </summary>
		public override void Dispose() {
			if (statisticsController_ != null) {
				statisticsController_.Invoked -= HandleAsyncEvent;
			}

			if (proxy_ != null) {
				UnityEngine.Object.Destroy(proxy_);
			}
		}

		public override void OnDataLoaded() {
			this.GetSharedObject(out statisticsController_);
			statisticsController_.Invoked += HandleAsyncEvent;

			proxy_ = new GameObject(APPS_FLYER_PROXY_NAME);
			proxy_.AddComponent<AppsFlyerTrackerCallbacks>();
			// Keeps the callback receiver alive across scene loads, so SDK callbacks addressed to
			// it by name keep finding it.
			UnityEngine.Object.DontDestroyOnLoad(proxy_);

			// Runs after the proxy exists because the Android registration points SDK callbacks at
			// that object by name.
			Register(StatisticsContentMap.StatisticsSettings.appsflyerDevKey, StatisticsContentMap.StatisticsSettings.LastCraftIosAppleId);
			Statistics.Report(EventIds.approject);
		}

		#endregion


		#region Register
		protected abstract void Register(string devKey, string appKey);
		#endregion


		#region Callbacks
		private void HandleAsyncEvent(StatisticsModule.EventArgs args) {
			// Only events flagged for AppsFlyer get past this point; all others are dropped
			// silently.
			if (! args.appsFlyer) {
				return;
			}

			Debug.LogFormat("Handle {0} in AppsFlyer", args);

			switch (args.id) {
				// A Registration event is sent through ReportPurchase, so it reaches AppsFlyer as
				// af_purchase with the purchase fields.
				case StatisticsTimeline.Registration:
					ReportPurchase();

					return;

				case StatisticsTimeline.FirstBuy:
					ReportFirstBuy();

					return;

				case StatisticsTimeline.LevelUp:
					ReportLevelUp();

					return;

				case StatisticsTimeline.FirstDeath:
					ReportFirstDeath();

					return;

				default:
					// Any other event id without a code is dropped. Otherwise the code itself
					// becomes the AppsFlyer event name.
					if (string.IsNullOrEmpty(args.code)) {
						return;
					}

					Dictionary<string, string> eventValue = new Dictionary<string, string>();
					// Maps the statistics key persId onto AppsFlyer's af_customer_user_id
					// parameter, the only parameter sent for generic events.
					StatisticsData.TrySet(eventValue, "persId",
						"af_customer_user_id");

					Log.Info("[Statistics]: AppsFlyer.trackRichEvent {0}",
						eventValue.ArrayToString(", "));

					AppsFlyer.trackRichEvent(args.code, eventValue);
					break;
			}
		}

		private void ReportPurchase() {
			// Each pair below maps a statistics key to the AppsFlyer parameter name it is sent
			// under.
			Dictionary<string, string> eventValue = new DicList<string, string>();

			StatisticsData.TrySet(eventValue, "PURHASE_REVENUE",
				"af_revenue");

			StatisticsData.TrySet(eventValue, "PURHASE_CONTENT_TYPE",
				"af_content_type");

			StatisticsData.TrySet(eventValue, "PURHASE_CONTENT_ID",
				"af_content_id");

			StatisticsData.TrySet(eventValue, "PURHASE_CURRENCY",
				"af_currency");

			Log.Info("[Statistics]: AppsFlyer track purchase {0}",
				eventValue.DictionaryToString(": ", ", "));

			AppsFlyer.trackRichEvent("af_purchase", eventValue);
		}

		private void ReportFirstBuy() {
			Dictionary<string, string> eventValue = new DicList<string, string>();

			StatisticsData.TrySet(eventValue, "LOT_ID",
				"af_lot_id");

			StatisticsData.TrySet(eventValue, "PLAYER_LEVEL",
				"af_player_level");

			StatisticsData.TrySet(eventValue, "SESSION_PLAY_TIME",
				"af_session_play_time");

			StatisticsData.TrySet(eventValue, "DAYS_FROM_REGISTRATION",
				"af_days_from_registration");

			StatisticsData.TrySet(eventValue, "PURHASE_CONTENT_ID",
				"af_content_id");

			StatisticsData.TrySet(eventValue, "MAP_ID",
				"af_map_id");

			StatisticsData.TrySet(eventValue, "PLAY_TIME_INTERVAL",
				"af_play_time_interval");

			Log.Info("[Statistics]: AppsFlyer track firstbuy {0}",
				eventValue.DictionaryToString(": ", ", "));

			AppsFlyer.trackRichEvent("af_first_buy", eventValue);
		}

		private void ReportLevelUp() {
			Dictionary<string, string> eventValue = new DicList<string, string>();

			StatisticsData.TrySet(eventValue, "PLAYER_LEVEL",
				"af_player_level");

			StatisticsData.TrySet(eventValue, "SESSION_PLAY_TIME",
				"af_session_play_time");

			StatisticsData.TrySet(eventValue, "DAYS_FROM_REGISTRATION",
				"af_days_from_registration");

			StatisticsData.TrySet(eventValue, "PLAY_TIME_INTERVAL",
				"af_play_time_interval");

			StatisticsData.TrySet(eventValue, "SESSIONS_COUNT",
				"af_sessions_count");


			Log.Info("[Statistics]: AppsFlyer track level up {0}",
				eventValue.DictionaryToString(": ", ", "));

			AppsFlyer.trackRichEvent("af_level_up", eventValue);
		}

		private void ReportFirstDeath() {
			Dictionary<string, string> eventValue = new DicList<string, string>();

			StatisticsData.TrySet(eventValue, "PLAYER_LEVEL",
				"af_player_level");

			StatisticsData.TrySet(eventValue, "DEATH_REASON",
				"af_death_reason");

			StatisticsData.TrySet(eventValue, "ACTIVE_QUEST_ID",
				"af_active_quest_id");

			StatisticsData.TrySet(eventValue, "KILLER_MOB_ID",
				"af_killer_mob_id");

			Log.Info("[Statistics]: AppsFlyer track first death{0}",
				eventValue.DictionaryToString(": ", ", "));

			AppsFlyer.trackRichEvent("af_first_death", eventValue);
		}
		#endregion
	}
}
