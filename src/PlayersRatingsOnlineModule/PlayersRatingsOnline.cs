using Online;
using PlayersRatingsModule;
using RemoteDataModule;

namespace PlayersRatingsOnlineModule
{
    /// <summary>
    /// Hands each "player_rating_sync" push, and the match's result ("fin_instance"), to the ratings
    /// model.
    /// </summary>
    public class PlayersRatingsOnline : OnlineMessengerApi
    {
        public override void Init()
        {
            var model = GetSharedObject<PlayersRatingsModel>();
            AddCommandHandler<PlayerRatingSyncMessage>(ServerCommands.playerRatingSyncMessage, model.Sync);
            AddCommandHandler<FinInstanceMessage>(ServerCommands.finInstanceMessage,
                message => model.SetResult((BattleResult) message.result, message.place, message.reward));
        }
    }
}
