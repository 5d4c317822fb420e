/*
 * Shared object that raises ReadyToRespawn and can lock the player, with force defaulting to
 * false.
 */
using RemoteData;
using System;

namespace PlayerModule
{
    namespace MyPlayer
    {
        public interface IMyPlayerAfterLife : ISharedObject
        {
            event Action ReadyToRespawn;
            void LockPlayer(bool force = false);
        }
    }
}
