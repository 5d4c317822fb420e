/*
 * Maintains one column of the ratings table. The column holds a header row, one row per valid
 * player of the block's Side (or every player when Side is null), blank rows that pad the column,
 * and an optional leavers summary row. Syncronize drops rows whose player is gone or on another
 * side, adds rows for new players, totals kills against the team record, sorts by points and
 * renumbers places. Rows come from and return to the pool of PlayersRatingsTableController.
 * SetContainer must run before any sync, because rows are parented to its containers and the
 * Synchronized subscription happens there. Freeze stops Syncronize and Clear until Unfreeze.
 */
using System;
using System.Collections.Generic;
using PlayersRatingsModule;
using PlayersRatingsOnlineModule;

namespace PlayersRatingsTableModule
{
    public class PvpScoreBlockController : IDisposable
    {
        /// <summary>
        /// Set only when Side really changes. The next Syncronize consumes it and redoes the team
        /// lookup.
        /// </summary>
        private bool sideChagned_;
        /// <summary>
        /// Optional external label that receives the same team kill text as the block's own score
        /// label.
        /// </summary>
        public UILabel score;

        #region Constructor

        public PvpScoreBlockController(string rawPrefabName)
        {
            rawPrefabName_ = rawPrefabName;
            views_ = new Dictionary<string, PlayerRatingRowView>();
            sorted_ = new List<PlayerRatingRowView>();
            blanks_ = new List<PlayerRatingRowView>();
            Shared.Get(out model_);
            Shared.Get(out controller_);
        }

        #endregion

        public int? Side
        {
            get { return side_; }
            set
            {
                if (side_ != value)
                {
                    side_ = value;
                    sideChagned_ = true;
                }
            }
        }

        private List<PlayerRatingRowView> blanks_;
        private PlayersRatingsTableController controller_;
        private bool displayLeavers_;
        private bool frozen_;
        private PlayerRatingRowView header_;
        private RatingsTableBlockHierarcy hierarchy_;
        private PlayerRatingRowView leavers_;
        /// <summary>
        /// Target row count for the column. Blanks fill the gap, and the target drops by one while
        /// the leavers row is shown.
        /// </summary>
        private int minimal_ = 7;
        private PlayersRatingsModel model_;
        private string rawPrefabName_;
        private int? side_;
        private List<PlayerRatingRowView> sorted_;
        private TeamRatingsModel teamRatings_;
        private Dictionary<string, PlayerRatingRowView> views_;

        #region IDisposable

        /// <summary>
        /// Returns only the player rows to the pool. The header, leavers row and blanks stay.
        /// Nothing happens while frozen.
        /// </summary>
        public void Clear()
        {
            if (frozen_)
                return;

            foreach (var ratingRowView in views_.Values)
                Release(ratingRowView);

            views_.Clear();
            sorted_.Clear();
        }

        public void Dispose()
        {
            if (header_ != null)
            {
                Release(header_);
                header_ = null;
            }

            if (leavers_ != null)
            {
                Release(leavers_);
                leavers_ = null;
            }

            if (blanks_ != null)
            {
                foreach (var playerRatingRowView in blanks_)
                    Release(playerRatingRowView);

                blanks_.Clear();
                blanks_ = null;
            }


            model_.Synchronized -= HandleSynchronized;
        }

        public void Freeze()
        {
            frozen_ = true;
        }

        #endregion

        public void Reset()
        {
            hierarchy_.scroll.ResetPosition();
        }

        /// <summary>
        /// The side lookup runs before any row exists. Removing the handler before adding it keeps
        /// a repeated call from subscribing twice.
        /// </summary>
        public void SetContainer(RatingsTableBlockHierarcy hierarchy)
        {
            hierarchy_ = hierarchy;
            HandleSideChanged();

            header_ = controller_.GetRaw(rawPrefabName_, hierarchy_.headerContainer.gameObject);
            header_.SetMode(PlayerRatingViewMode.Header);

            model_.Synchronized -= HandleSynchronized;
            model_.Synchronized += HandleSynchronized;
        }

        /// <summary>
        /// Created on first need. Its place comes from the content map, and it gets a fresh model
        /// that only carries the leavers' kill count.
        /// </summary>
        private void AddLeavers()
        {
            leavers_ = controller_.GetRaw(rawPrefabName_, hierarchy_.gridContainer.gameObject);
            leavers_.side = side_;
            leavers_.SetMode(PlayerRatingViewMode.Header);
            leavers_.place = PlayersRatingsOnlineModule.PlayersRatingsOnlineContentMap.PlayersRatingsOnlineModule.leaversSummaryTableRowIndex;
            leavers_.model = new PlayerRatingModel();
        }

        /// <summary>
        /// Order matters. Stale rows go first, so a player who switched sides is dropped before
        /// rows are added for the current side. Sorting follows the additions, and renumbering
        /// follows the sort.
        /// </summary>
        public void Syncronize()
        {
            if (frozen_)
                return;

            // TryRemoveInvalid returns the row to the pool and answers true for each row that
            // should leave the dictionary.
            views_.IterateAndRemove(TryRemoveInvalid);


            // The team's record may come with a later sync than the side: it is looked up until found.
            if (sideChagned_ || teamRatings_ == null)
            {
                sideChagned_ = false;
                HandleSideChanged();
            }

            SyncAndInstantiate();

            Sort();

            Reposition();
        }

        public void Unfreeze()
        {
            frozen_ = false;
        }

        private void AddRawView(PlayerRatingModel model)
        {
            var view = GetRaw();
            view.model = model;
            view.side = Side;
            view.SetMode(PlayerRatingViewMode.Normal);
            // Reused hierarchies may already carry the drag component, hence AddMissing. Pointing
            // it at this block's scroll lets the rows drag the list.
            var drag = view.hierarchy.gameObject.AddMissingComponent<UIDragScrollView>();
            drag.scrollView = hierarchy_.scroll;
            // Keyed by persId. SyncAndInstantiate checks the key first, so a player already shown
            // is not added twice.
            views_.Add(model.player.persId, view);
        }

        private PlayerRatingRowView GetRaw()
        {
            return controller_.GetRaw(rawPrefabName_, hierarchy_.gridContainer.gameObject);
        }

        /// <summary>
        /// With Side null, teamRatings_ stays null. Syncronize then repeats this lookup on every
        /// sync, and SyncTeams shows the score as "0" with no leavers row.
        /// </summary>
        private void HandleSideChanged()
        {
            teamRatings_ = null;
            if (Side.HasValue)
            {
                model_.teams.TryGetValue(Side.Value, out teamRatings_);
                if (leavers_ != null)
                {
                    leavers_.side = side_;
                    leavers_.UpdateMode();
                }
            }
        }

        private void HandleSynchronized()
        {
            Syncronize();
        }

        private PlayerRatingRowView Instantiate()
        {
            var r = controller_.GetRaw(rawPrefabName_, hierarchy_.gridContainer.gameObject);
            // Blank rows carry no model. Reposition only sets their place.
            r.SetMode(PlayerRatingViewMode.Blank);
            var drag = r.hierarchy.gameObject.AddMissingComponent<UIDragScrollView>();
            drag.scrollView = hierarchy_.scroll;
            return r;
        }

        private void Release(PlayerRatingRowView view)
        {
            controller_.ReleaseRaw(view);
        }

        /// <summary>
        /// Example: 4 players and no leavers row gives a target of 7, so 3 blanks are kept. The
        /// players get places 1 to 4 and the blanks 5 to 7. With the leavers row shown the target
        /// is 6, so 2 blanks. A blank skips the leavers place: if that place is 5, the blanks take
        /// 6 and 7.
        /// </summary>
        private void Reposition()
        {
            #region positions and sorting

            var place = 0;
            for (var index = 0; index < sorted_.Count; index++)
            {
                var ratingRowView = sorted_[index];
                ++place;
                // The place is written into the shared player model as well as the row.
                ratingRowView.model.place = place;
                ratingRowView.place = place;
                ratingRowView.Syncronize();
            }

            #endregion

            #region blanks

            var needCount = 0;
            var minimal = displayLeavers_ ? minimal_ - 1 : minimal_;
            if (sorted_.Count < minimal)
            {
                needCount = minimal - sorted_.Count;


                while (blanks_.Count < needCount)
                    blanks_.Add(Instantiate());
            }


            // Surplus blanks are released from the end. When the players alone reach the target,
            // needCount is 0 and every blank is released.
            while (blanks_.Count > needCount)
            {
                var index = blanks_.Count - 1;
                var blank = blanks_[index];
                blanks_.RemoveAt(index);

                Release(blank);
            }

            for (var index = 0; index < blanks_.Count; index++)
            {
                ++place;
                if (displayLeavers_ && leavers_ != null && place == leavers_.place)
                    ++place;
                var ratingRowView = blanks_[index];
                ratingRowView.place = place;
                ratingRowView.Syncronize();
            }

            #endregion
        }

        private void Sort()
        {
            sorted_.Clear();
            sorted_.AddRange(views_.Values);
            sorted_.Sort(SortByScore);
        }

        /// <summary>
        /// Sorts descending by points. On equal points my player comes first. Other ties compare as
        /// 0, and List.Sort is unstable, so their order may change between syncs.
        /// </summary>
        int SortByScore(PlayerRatingRowView x, PlayerRatingRowView y)
        {
            var r = y.model.points.CompareTo(x.model.points);
            if (r == 0)
            {
                if (y.model.player.IsMyPlayer && !x.model.player.IsMyPlayer)
                    r = 1;
                else if (!y.model.player.IsMyPlayer && x.model.player.IsMyPlayer)
                    r = -1;
            }

            return r;
        }

        /// <summary>
        /// Kills are summed only over valid players, whether their row is new or already existed.
        /// SyncTeams uses this sum to work out what the leavers scored.
        /// </summary>
        private void SyncAndInstantiate()
        {
            var totalKills = 0;
            for (var i = 0; i < model_.players.ValuesList.Count; i++)
            {
                var rating = model_.players.ValuesList[i];
                if (!ValidatePlayer(rating))
                    continue;
                PlayerRatingRowView view;
                if (!views_.TryGetValue(rating.player.persId, out view))
                    AddRawView(rating);

                totalKills += rating.kills;
            }

            SyncTeams(totalKills);
        }

        /// <summary>
        /// Example: team kills 30 and present players 24 give leaverKills 6. With 2 leavers the row
        /// shows an amount of min(2, 6) = 2 and 6 kills. With 0 leavers, or leaverKills of 0 or
        /// less, an existing row is set to mode None and kept for later reuse.
        /// </summary>
        private void SyncTeams(int totalKills)
        {
            string leftScore;
            if (teamRatings_ == null)
            {
                displayLeavers_ = false;
                leftScore = "0";
            }
            else
            {
                leftScore = teamRatings_.kills.ToString();
                var leaverKills = teamRatings_.kills - totalKills;
                displayLeavers_ = leaverKills > 0 && teamRatings_.leavers > 0;
                if (displayLeavers_)
                {
                    if (leavers_ == null)
                        AddLeavers();
                    leavers_.SetMode(PlayerRatingViewMode.Leavers);
                    leavers_.leaversAmount = teamRatings_.leavers <= leaverKills ? teamRatings_.leavers : leaverKills;
                    leavers_.model.kills = leaverKills;
                    leavers_.Syncronize();
                }
                else if (leavers_ != null)
                    leavers_.SetMode(PlayerRatingViewMode.None);
            }

            if (hierarchy_.scoreLabel != null)
                hierarchy_.scoreLabel.text = leftScore;

            if (score != null)
                score.text = leftScore;
        }


        /// <summary>
        /// Returns true to remove the row, after it has already been given back to the pool.
        /// </summary>
        private bool TryRemoveInvalid(PlayerRatingRowView view)
        {
            var isValid = ValidatePlayer(view);
            if (isValid)
                return false;

            Release(view);
            return true;
        }

        /// <summary>
        /// A model is rejected when it has no player, its player is disposed, or the player is on a
        /// side other than a set Side.
        /// </summary>
        private bool ValidatePlayer(PlayerRatingModel model)
        {
            if (model.player == null)
                return false;

            if (model.player.Disposed)
                return false;

            if (Side.HasValue)
            {
                if (model.player.Side != Side.Value)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The row's own side must also match, so rows made while Side was null are dropped once
        /// Side gets a value.
        /// </summary>
        private bool ValidatePlayer(PlayerRatingRowView view)
        {
            if (!ValidatePlayer(view.model))
                return false;

            if (Side.HasValue)
            {
                if (view.side == null || view.side != Side.Value)
                    return false;
            }

            return true;
        }
    }
}
