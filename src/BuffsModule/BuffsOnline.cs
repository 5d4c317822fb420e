/*
 * Registers a handler for buff messages at Init. An active message adds a BuffModel carrying only
 * the buff id to the local player's buffs, and an inactive one removes by that id.
 */
using Online;
using RemoteDataModule;

namespace BuffsModule
{
    /// <summary>
    /// The server's "buff" pushes, put into the local player's buffs.
    /// </summary>
    public class BuffsOnline : OnlineMessengerApi
    {
        public override void Init()
        {
            AddCommandHandler<BuffMessage>(ServerCommands.buffMessage, HandleBuff);
        }

        private void HandleBuff(BuffMessage message)
        {
            var buffs = Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.buffs;
            if (message.active)
            {
                buffs.Add(new BuffModel { id = message.buffId });
            }
            else
            {
                buffs.Remove(message.buffId);
            }
        }
    }
}
