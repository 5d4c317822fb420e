/*
 * Sends voxel create and destroy commands and a map sync request over the online messenger, and
 * turns the sync reply into events. The SendSyncMap callback passes the chunk diffs to SyncChunks.
 * SyncChunks raises VoxelPacketRecieved when there is at least one chunk, then always finishes
 * initialisation, so packet subscribers see the map before InitializationComplite fires.
 */
using UnityEngine;
using RemoteData;

namespace HttpVoxels
{
    public class HttpMyVoxelsOnline : Online.OnlineMessengerApi, TcpIpVoxels.IMyVoxelsOnline, ISharedObject
    {
        public event System.Action InitializationComplite;
        public event System.Action<VoxelDestroyResponse> SpawnLoot;
        public event System.Action<MapChunksMessage> VoxelPacketRecieved;

        /// <summary>
        /// When true, every outgoing create or destroy key is shifted by one along x; Init resets
        /// it to false.
        /// </summary>
        private bool messUpVoxelsDebug_ = false;

        public override void Init()
        {
            messUpVoxelsDebug_ = false;
            base.Init();
        }

        public void SendCreateVoxel(int artikulId, VoxelKey globalKey, string slotName, byte rotation = 0)
        {
            if(messUpVoxelsDebug_)
            {
                globalKey.x++;
            }
            var create = new VoxelCreateCommand(artikulId, slotName, globalKey);
            // Rotation 0 is the default, so the field is set on the command only for non-zero
            // values.
            if (rotation != 0)
            {
                create.rotation = rotation;
            }
            Send(create);
        }

        public void SendDestroyVoxel(VoxelKey globalKey, string slotName, int? voxelId, int? rotation = null)
        {
            if (messUpVoxelsDebug_)
            {
                globalKey.x++;
            }
            var destroyRequest = new VoxelDestroyLuaCommand(0, globalKey);
            // voxelId is copied onto the command only when supplied; otherwise the command keeps
            // its own default.
            if (voxelId != null)
            {
                destroyRequest.voxelId = voxelId;
            }
            Send(destroyRequest);
        }

        public void SendSyncMap()
        {
            SyncMapCommand sendData = new SyncMapCommand();
            Send(sendData, (SyncMapResponse message) =>
            {
                MapSyncResponseReceived(message);
            }, false);
        }
        private void CompleteInitialisation()
        {
            InitializationComplite.SafeInvoke();

            // The AMF byte string cache is cleared only after completion subscribers have run.
            Interlace.Amf.AmfByteStringCache.Clear();
        }

        private void MapSyncResponseReceived(SyncMapResponse message)
        {
            SyncChunks(message.chunks);
        }

        private void SyncChunks(ChunkDiffMessage[] chanks)
        {
            // An empty chunk array raises no packet event, but initialisation still completes
            // below.
            if (chanks.Length > 0)
            {
                MapChunksMessage message = new MapChunksMessage()
                {
                    chunks = chanks
                };
                VoxelPacketRecieved.SafeInvoke(message);
            }

            CompleteInitialisation();
        }
    }
}
