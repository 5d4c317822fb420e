using Online;
using PlayerModule;
using RemoteDataModule;
using UnityEngine;

namespace PrimePlayers
{
    /// <summary>
    /// Keeps the other players in PlayerModelsHolder as the server reports them: a player_in push
    /// adds the player (or refreshes one already there), a player_exit push removes it.
    /// </summary>
    public class NetworkPlayersManager : OnlineMessengerApi
    {
        private PlayerModelsHolder playersHolder_;

        public override void Init()
        {
            GetSharedObject(out playersHolder_);
            AddCommandHandler<PlayerInMessage>(ServerCommands.playerInMessage, HandlePlayerIn);
            AddCommandHandler<PlayerExitMessage>(ServerCommands.playerExitMessage, HandlePlayerExit);
        }

        private void HandlePlayerIn(PlayerInMessage message)
        {
            PlayerModel model;
            bool known = playersHolder_.Models.TryGetValue(message.persId, out model);
            if (!known)
            {
                model = new PlayerModel(PlayerType.Player, false);
                model.persId = message.persId;
            }
            model.nickname = message.nickname;
            if (message.position != null)
            {
                model.Position = new Vector3((float) message.position.x, (float) message.position.y, (float) message.position.z);
            }
            model.SetHealth(HealthChangeReason.ServerSync, message.health, message.armor);
            model.SelectedArtikul = message.selectedArtikul;
            if (!known)
            {
                playersHolder_.AddRemoteModel(model);
            }
            Log.Online("Player in: " + model);
        }

        private void HandlePlayerExit(PlayerExitMessage message)
        {
            playersHolder_.RemoveRemoteModel(message.persId);
            Log.Online("Player exit: " + message.persId);
        }
    }
}
