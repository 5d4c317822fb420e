/// <summary>
/// Holds a flat set of public static boolean switches that other code reads as developer toggles.
/// DeveloperSettingsAssign walks these fields by reflection. It clears every one, then turns some
/// on, either from editor preferences or, in non-retail builds, from a semicolon-separated text
/// resource. Each field's name is therefore also its key in both of those sources.
/// </summary>
public static class DeveloperSettings
{
    /// <summary>
    /// This starts as true, but once DeveloperSettingsAssign.Init runs, Disable resets it to false
    /// like every other field. After that, only an editor preference or an entry in the resource
    /// list turns it back on.
    /// </summary>
    public static bool drawVoxelsInEditorWndow = true;
    /// <summary>
    /// Every field here must stay a public static bool, because Disable and both setters write a
    /// boxed bool into each public field by reflection. Renaming a field also changes its key, so
    /// an old preference or resource entry stops applying.
    /// </summary>
    public static bool addStateMachineView;
    public static bool adminInEditor;
    public static bool adminInteractionDistance;
    public static bool alwaysFirstLaunch;
    public static bool alwaysRate;
    public static bool alwaysShowMarathon;
    public static bool combineThreads;
    public static bool connectionProblemEmitation;
    public static bool debugCriticalMessagesResending;
    public static bool debugRaycasts;
    public static bool debugThreadLocks;
    public static bool disableAutoShowMarathon;
    public static bool disableConsoleLog;
    public static bool disableMobsMaster;
    public static bool disableThreadSleepTime;
    public static bool hideFx;
    public static bool hideOnlineLog;
    public static bool logAllIncomingAmf;
    public static bool logAnimations;
    public static bool logClicks;
    public static bool logFiles;
    public static bool logGraphics;
    public static bool logHudState;
    public static bool logInConsole;
    public static bool logInput;
    public static bool logNetwork;
    public static bool logOnlineMessages;
    public static bool logPlayersOnlineStatus;
    public static bool logPlayerVisibilty;
    public static bool logQueue;
    public static bool logSharedObjects;
    public static bool logSounds;
    public static bool logToggles;
    public static bool muteMyPlayerSounds;
    public static bool muteNotMyPlayerSounds;
    public static bool profileAsyncOperations;
    public static bool profileAsyncWork;
    public static bool profileBundles;
    public static bool profileHeapObjects;
    public static bool profileLocks;
    public static bool profileOnline;
    public static bool profileThreads;
    public static bool restoreServiceTestMode;
    public static bool showClusters;
    public static bool simpleShader;
    public static bool sharedObjectsSafeMode;
    public static bool slowConnectionEmitation;
    public static bool spamPings;
    public static bool syncDeployParsing;
    public static bool syncLog;
    public static bool useTcpIp;
    public static bool useVoxelUnityMesh;
    public static bool visibleSafeArea;
    public static bool debugZones;
    public static bool debugVoxelLights;
    public static bool forceUnityMeshRender;
    public static bool forceOpenGLMeshRender;
}
