/*
 * Shows an animated match-result label beside the ratings table's time widget. The constructor
 * builds the label at once if the time widget exists; otherwise it waits for the first
 * TimeWidgetAdded event. SetResult chooses text, color and sound for the result, then replays one
 * reusable fade-and-grow tween. Dispose kills that tween and destroys the label. SetResult must
 * run only after the label is built, because it uses hierarchy_ directly.
 */
using UnityEngine;
using DOTween = DG.Tweening.DOTween;
using PrefabsManagerNGUI = NguiTools.PrefabsManagerNGUI;
using PlayersRatingsModule;
using PlayersRatingsTableModule;
using SolleTo.Sounds;
using DG.Tweening;
using GuiElementsModule;
using SoundsModule;

namespace MatchProgressWidgetModule
{
	public class MatchResultLabelWidgetController : System.IDisposable
	{
		private MatchResultLabelHierarchy hierarchy_;

		private Sequence sequence_;
		private PlayersRatingsTableController playersRatingsTableController_;

		public MatchResultLabelWidgetController()
		{
			Shared.Get(out playersRatingsTableController_);

			if(playersRatingsTableController_.TimeWidget != null) {
				Build();
			} else {
				playersRatingsTableController_.TimeWidgetAdded += HandleTimeWidgetAdded;
			}
		}

		private void HandleTimeWidgetAdded()
		{
			// The handler unsubscribes itself, so building through the event happens at most once.
			playersRatingsTableController_.TimeWidgetAdded -= HandleTimeWidgetAdded;
			Build();
		}

		private void Build()
		{
			if(playersRatingsTableController_.TimeWidget == null)
				return;

			var prefabs = Shared.Get<PrefabsManagerNGUI>(10);
			hierarchy_ = prefabs.InstantiateNGUIIn<MatchResultLabelHierarchy>(PrefabNamesNgui.MatchResultLabelWidget, playersRatingsTableController_.TimeWidget.transform.parent.gameObject);
			// The label stays hidden until SetResult receives a result other than None.
			hierarchy_.container.gameObject.SetActive(false);
		}

		public void SetResult(BattleResult battleResult, int place)
		{
			// None hides the label and returns before any sound or animation.
			hierarchy_.container.gameObject.SetActive(battleResult != BattleResult.None);

			if(battleResult == BattleResult.None)
				return;

			var text = string.Empty;
			// Yellow stays the color for Win and both deathmatch results, which never change it.
			string color = ColorScheme.YELLOW;

			switch(battleResult) {
			case BattleResult.Win:
				SoundProvider.PlaySingleSound2D(SoundsContentMap.SoundSettings.battleVictory);
				text = Localisations.Get("UI_Result_Victory");
				break;
			case BattleResult.Draw:
				SoundProvider.PlaySingleSound2D(SoundsContentMap.SoundSettings.battleDraw);
				color = ColorScheme.BLUE;
				text = Localisations.Get("UI_Result_Draw");
				break;
			case BattleResult.Lose:
				SoundProvider.PlaySingleSound2D(SoundsContentMap.SoundSettings.battleDefeat);
				color = ColorScheme.RED;
				text = Localisations.Get("UI_Result_Defeat");
				break;
			case BattleResult.DeathmatchTop:
			case BattleResult.DeathmatchLow:
				SoundProvider.PlaySingleSound2D(SoundsContentMap.SoundSettings.battleVictory);
				text = Localisations.Get("UI_Result_YourPlace");
				// For example, place 3 turns the %object% placeholder into "3".
				text = text.Replace("%object%", place.ToString());
				break;
			}

			hierarchy_.text.text = text;
			hierarchy_.text.color = ColorUtils.HexToColor(color);
			// Starting at 30% scale and fully transparent gives the tween a start point to animate
			// from on each call.
			hierarchy_.text.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			hierarchy_.text.alpha = 0.0f;

			if(sequence_ == null) {
				var t = hierarchy_.text.transform;
				// Auto-kill is off, so the sequence survives completion and Restart can replay it
				// for later results.
				sequence_ = DOTween.Sequence().SetAutoKill(false);
				sequence_.Insert(0.0f, DOTween.To(() => hierarchy_.text.alpha, a => hierarchy_.text.alpha = a, 1.0f, 1.5f)
					.SetEase(Ease.OutCubic));

				sequence_.Insert(0.0f, DOTween.To(() => t.localScale, v => t.localScale = v, Vector3.one, 1.5f)
					.SetEase(Ease.OutBounce));
			}

			sequence_.Restart();
		}

		public void Dispose()
		{
			if(sequence_ != null) {
				sequence_.Kill();
				sequence_ = null;
			}

			if(hierarchy_ != null) {
				Object.Destroy(hierarchy_.gameObject);
			}
		}
	}
}
