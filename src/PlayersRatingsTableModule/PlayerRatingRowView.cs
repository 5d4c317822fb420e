/*
 * Renders one row of the players ratings table in one of several modes: a normal player row, a
 * blank filler, a leavers summary or the column header. The owner sets the public fields (model,
 * place, side, leaversAmount) and calls Syncronize. Syncronize refreshes the labels and derives
 * the row's vertical position and stripe parity from the place. It then either tweens the row to
 * its new position or only refreshes the background. SetMode switches layout and label colours
 * through UpdateMode. Running move and colour tweens are killed before new ones start and on
 * Dispose, which also destroys the row's object.
 */
using DG.Tweening;
using GuiElementsModule;
using PlayerModule.MyPlayer;
using PlayersRatingsModule;
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class PlayerRatingRowView : System.IDisposable
    {
        /// <summary>
        /// True for even places, which picks the light stripe colour instead of the dark one.
        /// </summary>
        public bool even;
        public PvpScoreRawHierarchy hierarchy;
        public int leaversAmount;
        public PlayerRatingModel model;
        public int place;
        /// <summary>
        /// The row's team, compared with the local player's side to choose the text colour; null
        /// means no team and gives white text.
        /// </summary>
        public int? side;
        /// <summary>
        /// Target local Y, derived from place in Syncronize.
        /// </summary>
        public int y;

        private Tween colorTween_;
        private Color evenColor_;
        private PlayerRatingViewMode mode_;
        private Tween moveTween_;
        private float tweenDuration_;
        private Color unevenColor_;
        private MyPlayerModel myPlayerModel_;

        public PlayerRatingRowView()
        {
            unevenColor_ = ColorUtils.HexToColor(ColorScheme.DARK_GRAY);
            evenColor_ = ColorUtils.HexToColor(ColorScheme.LIGHT_GRAY);
            tweenDuration_ = 0.5f;

            Shared.Get(out myPlayerModel_);
        }

        public void Dispose()
        {
            CancelTweens();

            if (hierarchy != null)
                UnityEngine.Object.Destroy(hierarchy.gameObject);
        }

        public void Move()
        {
            // Killing earlier tweens first keeps two tweens from fighting over the same position
            // or colour.
            CancelTweens();
            // Only normal rows animate; rows in every other mode jump straight to the target
            // position and colour.
            if (mode_ == PlayerRatingViewMode.Normal)
            {
                moveTween_ = hierarchy.transform.DOLocalMoveY(y, tweenDuration_).SetEase(Ease.InOutQuad);

                // Tweens the background from its current colour to the stripe or own-player
                // colour, over the same half second as the move.
                colorTween_ = DOTween.To(() =>
                hierarchy.background.color,
                c =>
                {
                    hierarchy.background.color = c;
                },GetBackgroundColor(), tweenDuration_).SetEase(Ease.InOutQuad);
            }
            else
            {
                ApplyBackgroundColor();
                var position = hierarchy.transform.localPosition;
                position.y = y;
                hierarchy.transform.localPosition = position;
            }
        }

        public void SetMode(PlayerRatingViewMode mode)
        {
            // Setting the mode the row already has is ignored, so the labels are not rebuilt.
            if (mode_ == mode)
                return;
            mode_ = mode;

            UpdateMode();
        }

        public void Syncronize()
        {
            ApplyModel();
            // Rows are 56 units apart going down. Place 1 sits at 0 and place 3 at -112; since 3
            // is odd, place 3 gets the dark stripe.
            y = -(place - 1)*56;
            even = place % 2 == 0;
            // Only a changed position starts the tweens. Otherwise the colour is set directly,
            // because the stripe parity or own-player status may still have changed.
            if (y != hierarchy.transform.localPosition.y)
                Move();
            else
                ApplyBackgroundColor();
        }

        public void UpdateMode()
        {
            // None hides the row and leaves its labels untouched.
            if (mode_ == PlayerRatingViewMode.None)
            {
                hierarchy.gameObject.SetActive(false);
                return;
            }

            hierarchy.gameObject.SetActive(true);

            hierarchy.widget.ResizeCollider();

            var textColor = Color.white;
            // Both colours start white. Only Normal keeps the nickname white while the other
            // labels take the team colour.
            var nicknameColor = Color.white;
            switch (mode_)
            {
                case PlayerRatingViewMode.Normal:
                    ApplyModel();
                    textColor = GetColorBySide();
                    break;
                // Blank empties the labels it touches and gives them a fully transparent colour,
                // leaving only the background stripe visible.
                case PlayerRatingViewMode.Blank:
                    hierarchy.placeLabel.text = string.Empty;
                    hierarchy.nicknameLabel.text = string.Empty;
                    hierarchy.levelLabel.text = string.Empty;
                    hierarchy.scoreLabel.text = string.Empty;
                    hierarchy.killsLabel.text = string.Empty;
                    textColor = Color.clear;
                    nicknameColor = textColor;
                    break;
                // Leavers clears place and score here; the summary text and kills come from
                // ApplyModel when the row is synchronized.
                case PlayerRatingViewMode.Leavers:
                    hierarchy.placeLabel.text = string.Empty;
                    hierarchy.scoreLabel.text = string.Empty;
                    textColor = GetColorBySide();
                    nicknameColor = textColor;
                    break;
                case PlayerRatingViewMode.Header:
                    hierarchy.placeLabel.text = Localisations.Get("UI_Battle_Table_Place");
                    hierarchy.nicknameLabel.text = Localisations.Get("UI_Battle_Table_Name") + "  ";
                    hierarchy.levelLabel.text = string.Empty;
                    hierarchy.scoreLabel.text = Localisations.Get("UI_Battle_Table_Score");
                    hierarchy.killsLabel.text = Localisations.Get("UI_Battle_Table_Kills");
                    textColor = ColorUtils.HexToColor(ColorScheme.GRAYED_TEXT);
                    nicknameColor = textColor;
                    // The header row shows no background stripe.
                    hierarchy.background.alpha = 0;
                    break;
            }
            hierarchy.nicknameLabel.color = nicknameColor;
            hierarchy.placeLabel.color = textColor;
            hierarchy.scoreLabel.color = textColor;
            hierarchy.killsLabel.color = textColor;
        }

        private void ApplyBackgroundColor()
        {
            hierarchy.background.color = GetBackgroundColor();
        }

        private void ApplyModel()
        {
            if (mode_ == PlayerRatingViewMode.Normal)
            {
                // Without a model, a normal row still shows its place but leaves the score empty.
                hierarchy.scoreLabel.text = model == null ? string.Empty : model.points.ToString();
                hierarchy.placeLabel.text = place.ToString();
            }
            // Kills are set for every mode that has a model.
            if (model == null)
                return;

            if (mode_ == PlayerRatingViewMode.Normal)
            {
                PlayerNicknameGuiModule.NicknameUtils.SetupNicknameWithLevel(new PlayerNicknameGuiModule.NicknameSetupArgs 
                {
                    entry = PlayerNicknameGuiModule.NicknameUtils.GetNameplateEntry(model.player),
                    nickname = model.player.nickname, 
                    level = model.player.experience.Level, 
                    inConflict = false, 
                    whiteNickname = true,
                    nickLabel = hierarchy.nicknameLabel,
                    levelLabel = hierarchy.levelLabel
                });
                hierarchy.nicknameLabel.text += "  ";
            }

            if (mode_ == PlayerRatingViewMode.Leavers)
            {
                var s = Localisations.Get("UI_Battle_Leavers");
                // The localised text holds an %amount% marker, which is replaced by the count: 3
                // leavers puts 3 in its place.
                hierarchy.nicknameLabel.text = s.Replace("%amount%", leaversAmount.ToString()) + "  ";
                hierarchy.levelLabel.text = string.Empty;
            }

            hierarchy.killsLabel.text = model.kills.ToString();
        }

        private void CancelTweens()
        {
            if (moveTween_ != null)
                moveTween_.Kill();
            if (colorTween_ != null)
                colorTween_.Kill();
        }

        private Color GetBackgroundColor()
        {
            // The local player's row uses its highlight colour instead of the stripe.
            if (model != null && model.player != null && model.player.IsMyPlayer)
                return ColorUtils.HexToColor(ColorScheme.MY_PLAYER_SPRITE_COLOR);

            return even ? evenColor_ : unevenColor_;
        }

        private Color GetColorBySide()
        {
            if (side == null)
                return Color.white;
            // The local player's own side gets the team colour, and any other side gets the enemy
            // colour.
            return  (myPlayerModel_.model.Side == side.Value) ?
                ColorUtils.HexToColor(ColorScheme.MY_TEAM_TEXT_COLOR) : ColorUtils.HexToColor(ColorScheme.ENEMY_TEAM_TEXT_COLOR);
        }
    }
}
