using System;
using System.Collections.Generic;
using PlayerModule;
using RemoteDataModule;

namespace PlayersRatingsModule
{
    /// <summary>
    /// The standings of the match: each player's rating by persId, each side's team, the own player's
    /// rating, and the result once the match ends.
    /// </summary>
    public class PlayersRatingsModel : SharedObject
    {
        public event Action Synchronized;
        public event Action ResultRecieved;

        public readonly DicList<string, PlayerRatingModel> players = new DicList<string, PlayerRatingModel>();
        public readonly Dictionary<int, TeamRatingsModel> teams = new Dictionary<int, TeamRatingsModel>();
        public PlayerRatingModel myPlayerRatingModel = new PlayerRatingModel();

        private BattleResult result_ = BattleResult.None;

        /// <summary>
        /// Takes a rating sync: the rows of the players the location holds, and the teams.
        /// </summary>
        public void Sync(PlayerRatingSyncMessage message)
        {
            var holder = GetSharedObject<PlayerModelsHolder>();
            foreach (var rating in message.players ?? new PlayerRatingMessage[0])
            {
                PlayerModel player;
                if (!holder.Models.TryGetValue(rating.persId, out player))
                    continue;
                PlayerRatingModel model;
                if (!players.TryGetValue(rating.persId, out model))
                {
                    model = player.IsMyPlayer ? myPlayerRatingModel : new PlayerRatingModel();
                    players[rating.persId] = model;
                }
                model.player = player;
                model.points = rating.points;
                model.kills = rating.kills;
                player.Side = rating.side;
            }
            foreach (var team in message.teams ?? new TeamRatingMessage[0])
            {
                TeamRatingsModel model;
                if (!teams.TryGetValue(team.side, out model))
                    teams[team.side] = model = new TeamRatingsModel();
                model.kills = team.kills;
                model.leavers = team.leavers;
            }
            Synchronized.SafeInvoke();
        }

        /// <summary>
        /// Takes the match's result: the own place and reward, then ResultRecieved.
        /// </summary>
        public void SetResult(BattleResult result, int place, TopRewardMessage reward)
        {
            result_ = result;
            myPlayerRatingModel.place = place;
            myPlayerRatingModel.reward = reward;
            ResultRecieved.SafeInvoke();
        }

        public BattleResult GetBattleResult()
        {
            return result_;
        }

        public bool HasReward()
        {
            return myPlayerRatingModel.reward != null;
        }
    }
}
