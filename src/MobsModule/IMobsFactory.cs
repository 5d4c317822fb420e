/*
 * Shared-object factory that creates a MobEntity from a PlayerModel.
 */
using GraphicsLoaderModule;
using MobsModule.Behaviour;
using PlayerModule;
using UnityEngine;

namespace MobsModule
{
    public interface IMobsFactory : ISharedObject
    {
        MobEntity CreateEntity(PlayerModel playerModel);
    }
}
