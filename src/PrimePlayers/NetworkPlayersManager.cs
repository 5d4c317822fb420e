/*
 * Keeps the remote players and sends the local player's state. Init registers handlers for three
 * server pushes, starts a repeating timer at networkPlayerSendTick that raises NetworkUpdating,
 * and attaches SendMyPlayer to that tick. The local player model is wrapped in an
 * OptimalOnlineEntity, and ConvertOptimal decides on each tick whether there is a state to send.
 * The models joined and removed here live in the shared PlayerModelsHolder.
 */
using System;
using NativeAmf;
using Online;
using PlayerModule;
using PlayerModule.MyPlayer;
using RemoteData;
using RemoteDataModule;
using SolleTo.Utils;
using UnityEngine;

namespace PrimePlayers
{
    /// <summary>
    /// Keeps the other players in PlayerModelsHolder as the server reports them: a player_in push
    /// adds the player (or refreshes one already there), a player_exit push removes it. Each
    /// players_update push is handed on as ActorsStatusChanged; NetworkUpdating ticks the senders at
    /// the network send tick, at which the local player's state goes to the server as it changes.
    /// </summary>
    public class NetworkPlayersManager : OnlineMessengerApi, IPlayersOnline
    {
        private PlayerModelsHolder playersHolder_;
        private UnityTimer tick_;
        private OptimalOnlineEntity myPlayer_;

        public event Action NetworkUpdating;

        public event Action<PlayersUpdateMessage> ActorsStatusChanged;

        public override void Init()
        {
            GetSharedObject(out playersHolder_);
            AddCommandHandler<PlayerInMessage>(ServerCommands.playerInMessage, HandlePlayerIn);
            AddCommandHandler<PlayerExitMessage>(ServerCommands.playerExitMessage, HandlePlayerExit);
            AddCommandHandler<PlayersUpdateMessage>(ServerCommands.playersUpdateMessage, InvokePlayersUpdate);
            // SetTimer receives the tick from the online settings, and repeat is set on the
            // returned timer.
            tick_ = GetSharedObject<UnityTimerManager>().SetTimer(OnlineModule.OnlineContentMap.OnlineModule.networkPlayerSendTick);
            tick_.repeat = true;
            // The tick is passed on as an event so that other senders can share it.
            tick_.Completed += () => NetworkUpdating.SafeInvoke();
            myPlayer_ = new OptimalOnlineEntity(GetSharedObject<MyPlayerModel>().model);
            // Attached after the timer is set up, so the first send happens on the first tick.
            NetworkUpdating += SendMyPlayer;
        }

        public override void Dispose()
        {
            tick_.Stop();
            base.Dispose();
        }

        /// <summary>
        /// Public, and also registered as the players_update handler.
        /// </summary>
        public void InvokePlayersUpdate(PlayersUpdateMessage message)
        {
            ActorsStatusChanged.SafeInvoke(message);
        }

        private void SendMyPlayer()
        {
            AmfPtr? state;
            bool important;
            // A command is sent only when ConvertOptimal returns true.
            if (OptimalOnlineEntity.ConvertOptimal(myPlayer_, out state, out important))
            {
                Send(new PlayerStateCommand(state.Value));
            }
        }

        private void HandlePlayerIn(PlayerInMessage message)
        {
            PlayerModel model;
            // A player already held is updated in place; otherwise a new model is created with the
            // message's persId.
            bool known = playersHolder_.Models.TryGetValue(message.persId, out model);
            if (!known)
            {
                model = new PlayerModel(PlayerType.Player, false);
                model.persId = message.persId;
            }
            model.nickname = message.nickname;
            model.experience.Level = message.level;
            // Without a position, an existing model keeps its old one; the double coordinates are
            // cast to float.
            if (message.position != null)
            {
                model.Position = new Vector3((float) message.position.x, (float) message.position.y, (float) message.position.z);
            }
            model.SetHealth(HealthChangeReason.ServerSync, message.health, message.armor);
            model.SelectedArtikul = message.selectedArtikul;
            model.SkinId = message.skinId;
            // A new model joins the holder only after all its fields are filled, so the holder
            // never receives a half-filled model.
            if (!known)
            {
                playersHolder_.AddRemoteModel(model);
            }
            Log.Online("Player in: " + model);
        }

        private void HandlePlayerExit(PlayerExitMessage message)
        {
            // Removal goes by persId alone.
            playersHolder_.RemoveRemoteModel(message.persId);
            Log.Online("Player exit: " + message.persId);
        }
    }
}
