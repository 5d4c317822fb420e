/*
 * Registers handlers for the ad_reward and ads_limit commands and re-raises each parsed message
 * through a matching event. Other code can then subscribe by message type instead of by command
 * name. No handler is registered until Init runs.
 */
using Online;
using System;

namespace RemoteDataModule
{
    public class AdsListener : OnlineMessengerApi
    {
        public event Action<AdRewardMessage> AdRewardMessageReceived;

        public event Action<AdsLimitMessage> AdsLimitMessageReceived;

        public override void Init()
        {
            AddCommandHandler("ad_reward", delegate (AdRewardMessage message)
            {
                AdRewardMessageReceived.SafeInvoke(message);
            }, 0);
            AddCommandHandler("ads_limit", delegate (AdsLimitMessage message)
            {
                AdsLimitMessageReceived.SafeInvoke(message);
            }, 0);
        }
    }
}
