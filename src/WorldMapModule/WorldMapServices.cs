/*
 * Declares the services world map code reads: NGUI managers, a graphics pool, a spawn models
 * holder, a UnityEvent and screen bounds. It also holds the world map key constants and the kinds
 * of location map entry.
 */
using SolleTo.Infrastructure;
using GraphicsLoaderModule;
using NguiTools;
using UnityEngine;
using WindowsModule;

namespace WorldMapModule
{

    public interface IWorldMapServices
    {
        NguiManager NguiManager { get; }
        NguiFileManager NguiFileManager { get; }
        WorldMapGraphicsPool GraphicsPool { get; }
        SpawnModelsHolder SpawnModelsHolder { get; }
        UnityEvent UnityEvent { get; }
        
        /// <summary>
        /// Bounds is a Unity value type, so each read returns a copy.
        /// </summary>
        Bounds ScreenBounds { get; }
    }

    /// <summary>
    /// Shares its name with LangMap in other namespaces, so files importing WorldMapModule together
    /// with another of them must qualify it.
    /// </summary>
    public static class LangMap
    {
        public const string uiAlreadyThere = "UI_AlreadyThere";
        public const string uiApproachToUnlockSpawn = "UI_ApproachToUnlockSpawn";
        public const string uiBoostRide = "UI_BoostRide";
        public const string uiClickToRelocate = "UI_ClickToRelocate";
        public const string uiGlobalMap = "UI_GlobalMap";
        public const string uiGoOver = "UI_GoOver";
        public const string uiInstantForAd = "UI_InstantForAd";
        public const string uiLeaveLocation = "UI_LeaveLocation";
        public const string uiLocalMap = "UI_LocalMap";
        public const string uiLocationTooFar = "UI_LocationTooFar";
        /// <summary>
        /// This value starts with Ui_, not UI_, like the match keys, so copy it exactly.
        /// </summary>
        public const string uiMatchLeaveMatchConfirm = "Ui_Match_LeaveMatchConfirm";
        public const string uiSpawnPointOpened = "UI_SpawnPointOpened";
        public const string uiTravelRestrictedByPosition = "UI_TravelRestrictedByPosition";
        public const string uiTravelRestrictedInCombat = "UI_TravelRestrictedInCombat";
        public const string uiWorldMapByCar = "UI_WorldMap_ByCar";
        public const string uiWorldMapInstantForAd = "UI_WorldMap_InstantForAd";
        public const string uiWorldMapLocked = "UI_WorldMap_Locked";
        public const string uiWorldMapNoWayFound = "UI_WorldMap_NoWayFound";
        public const string uiWorldMapSpeedUpForAds = "UI_WorldMap_SpeedUpForAds";
        public const string uiWorldMapWalk = "UI_WorldMap_Walk";
        public const string uiWorldMapWalkToInstantMap = "UI_WorldMap_WalkToInstantMap";
    }

    /// <summary>
    /// LocationIcon is 0 and the default, and the others follow in order up to TerrainImage at 3.
    /// </summary>
    public enum LocationMapEntryType
    {
        LocationIcon,
        Title,
        BackgroundImage,
        TerrainImage
    }
}
