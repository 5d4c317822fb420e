using PlayerModule.MyPlayer;
using RemoteDataModule;
using UnityEngine;

namespace ExperienceModule
{
    /// <summary>
    /// The experience the local player gets for a kill (the exp_item push): a floating "+N" over the
    /// player, one widget a push from a pool, that flies to the level widget.
    /// </summary>
    public class KillExpController : SharedObject
    {
        private MyPlayerModel myPlayerModel_;
        private CombatOnlineListener combatOnlineListener_;
        private ExtendedPool<KillExpWidget> pool_;

        public override void OnDataLoaded()
        {
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out combatOnlineListener_);
            pool_ = new ExtendedPool<KillExpWidget>(null);
            combatOnlineListener_.ExpItemMessageReceived += HandleExpItem;
        }

        public override void Dispose()
        {
            combatOnlineListener_.ExpItemMessageReceived -= HandleExpItem;
            pool_.Dispose();
        }

        private void HandleExpItem(ExpItemMessage message)
        {
            if (message.persId != myPlayerModel_.model.persId || message.exp <= 0)
            {
                return;
            }
            pool_.Get().Show(message.exp, myPlayerModel_.model.Position + Vector3.up * myPlayerModel_.model.visual.NicknameAnchorHeight);
        }
    }
}
