/*
 * On each network update tick, collects the state of every mob this client owns (MyMob) into one
 * MobStatesCommand and sends it. Nothing is sent on a tick when no mob is owned.
 */
using System.Collections.Generic;

namespace MobsModule.Online
{
    public class TcpIpMobsOnlineJunkHeavy : TcpIpOnlineManagerApiTick
    {
        private MobEntitiesHolder mobsHolder_;
        /// <summary>
        /// A static buffer reused on every tick and shared by all instances. It is emptied after
        /// each tick.
        /// </summary>
        private static readonly List<RemoteData.MobStateDataMessage> tmpMobsData_ = new List<RemoteData.MobStateDataMessage>();
        
        public override void Init()
        {
            base.Init();
            Shared.Get(out mobsHolder_);
        }
        protected override void HandleNetworkUpdating()
        {
            for(int i = 0; i < mobsHolder_.EntitiesList.Count; i++)
            {
                MobEntity entity = mobsHolder_.EntitiesList[i];
                PlayerModule.PlayerModel model = entity.Model;
                if(model.mob.MyMob == false)
                    continue;
                UnityEngine.Vector3 position = model.Position;
                UnityEngine.Vector3 normalRotation = model.Rotation;
                UnityEngine.Vector3 headRotation = model.HeadRotation;
                // Packs head pitch into x and the head's second angle into z, keeping body yaw in
                // y. NetworkMobsPlayersManager unpacks ResultRotation in this layout.
                normalRotation.x = headRotation.x;
                normalRotation.z = headRotation.y;
                RemoteData.MobStateDataMessage entityMessage = new RemoteData.MobStateDataMessage(model.persId)
                {
                    action = model.networkAction,
                    selectedArtikulId = model.SelectedArtikul,
                    position = new RemoteData.VectorMessage(position),
                    rotation = new RemoteData.VectorMessage(normalRotation),
                    immune = (model.conflictStatus.ImmuneByRole ? 1 : 0)
                };
                tmpMobsData_.Add(entityMessage);
            }
            
            if(tmpMobsData_.Count > 0)
            {
                RemoteData.MobStatesCommand mobStatesCommand = new RemoteData.MobStatesCommand(tmpMobsData_.ToArray());
                Send(mobStatesCommand);
            }
            // Cleared even when nothing was sent, so no entry carries over to the next tick.
            tmpMobsData_.Clear();
        }
    }
}
