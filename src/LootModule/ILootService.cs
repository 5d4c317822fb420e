using System;
using HudSystem;
using InportCore;
using JetBrains.Annotations;
using RemoteDataModule;
using SettingsEntriesDLL;
using SolleTo.Infrastructure;
using RequirementsModule;
using TcpIpVoxels;
using Online;
using PackModule;
using Scenario;

namespace LootModule
{
    /// <summary>
    /// A loot service states which loot type it handles.
    /// </summary>
    public interface ILootService
    {
        LootType Type {get;}
    }

   
}
