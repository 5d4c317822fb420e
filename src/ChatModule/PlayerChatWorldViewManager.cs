using System.Collections.Generic;
using PlayerModule;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;
using UnityEngine;

namespace ChatModule
{
    /// <summary>
    /// The chat bubbles over the players' heads: a line added to the chat goes to its speaker's
    /// view, which shows it while the speaker is visible and near the local player, and is dropped
    /// (the bubble fading out) once the line's time is over. The bubbles come from one pool.
    /// </summary>
    public class PlayerChatWorldViewManager : SharedObject
    {
        private const float MESSAGE_DURATION = 5f;
        private const float FADE_DURATION = 0.3f;
        private const float VISIBLE_DISTANCE = 30f;

        private readonly Dictionary<string, PlayerChatWorldView> views_ = new Dictionary<string, PlayerChatWorldView>();
        private readonly Dictionary<string, float> hideTimes_ = new Dictionary<string, float>();
        private ExtendedPool<PlayerChatBubbleWidget> pool_;
        private ChatController chatController_;
        private PlayerModelsHolder playersHolder_;
        private MyPlayerModel myPlayerModel_;
        private UnityEvent unityEvent_;

        public Color PlayerBubbleColor
        {
            get { return Color.white; }
        }

        public Color MyPlayerBubbleColor
        {
            get { return new Color(0.8f, 1f, 0.8f); }
        }

        public override void Init()
        {
            GetSharedObject(out chatController_);
            GetSharedObject(out playersHolder_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out unityEvent_);

            pool_ = new ExtendedPool<PlayerChatBubbleWidget>(widget => widget.Init(FADE_DURATION));
            chatController_.MessageAdded += HandleMessageAdded;
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            chatController_.MessageAdded -= HandleMessageAdded;
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            foreach (var view in views_.Values)
            {
                view.Dispose();
            }
            views_.Clear();
            hideTimes_.Clear();
            pool_.Dispose();
        }

        /// <summary>
        /// A line of a player not in the location is not shown; a new line of a speaker replaces the
        /// one shown and restarts its time.
        /// </summary>
        private void HandleMessageAdded(ChatMessage message)
        {
            PlayerModel player;
            if (message.persId == null || !playersHolder_.Models.TryGetValue(message.persId, out player))
            {
                return;
            }

            PlayerChatWorldView view;
            if (!views_.TryGetValue(message.persId, out view))
            {
                view = new PlayerChatWorldView(player, pool_);
                views_[message.persId] = view;
            }
            view.SetMessage(message.message);
            hideTimes_[message.persId] = UnityEvent.time + MESSAGE_DURATION;
        }

        private void Update()
        {
            var myPosition = myPlayerModel_.model.Position;
            foreach (var persId in new List<string>(views_.Keys))
            {
                var view = views_[persId];
                PlayerModel player;
                if (UnityEvent.time >= hideTimes_[persId] || !playersHolder_.Models.TryGetValue(persId, out player))
                {
                    view.Dispose();
                    views_.Remove(persId);
                    hideTimes_.Remove(persId);
                    continue;
                }

                view.ActiveByDistance = Vector3.Distance(player.Position, myPosition) <= VISIBLE_DISTANCE;
                view.ActiveByVisibility = player.visibility.Visible;
                view.Update();
            }
        }
    }
}
