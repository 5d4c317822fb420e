/// <summary>
/// Maps error and warning names to integer codes, grouped in numbered blocks under region labels.
/// The common, voxel, weapon and combat regions use 500 to 1215. The client, socket/HTTP, UDP,
/// instance, account, interaction, content, inventory, tutorial, chat and cheat regions start at
/// 3001. The final free-space codes sit at 3900 outside any region. Because these are const, their
/// values are copied into calling code at compile time, so changing one requires recompiling its
/// users.
/// </summary>
public class ExcMap
{
    #region commmon
    /// <summary>
    /// 500 heads the input block; 501 to 505 cover the email, password and name checks.
    /// </summary>
    public const int ERR_INPUT = 500;
    public const int ERR_INPUT_EMAIL_LENGTH = 501;
    public const int ERR_INPUT_EMAIL_FORMAT = 502;
    public const int ERR_INPUT_EMAIL_UNIQUE = 503;
    public const int ERR_INPUT_PASSWD_LENGTH = 504;
    public const int ERR_INPUT_NAME_LENGTH = 505;

    /// <summary>
    /// The 600 block runs from 600 to 603.
    /// </summary>
    public const int ERR_PROJECT_MAINTENANCE = 600;
    public const int ERR_SESSION_EXPIRED = 601;
    public const int ERR_SESSION_MISMATCH = 602;
    public const int ERR_USER_BLOCKED = 603;

    /// <summary>
    /// The 1000 block runs from 1000 to 1007.
    /// </summary>
    public const int ERR_WRONG_REQUEST = 1000;
    public const int ERR_INTERNAL = 1001;
    public const int ERR_LOCK = 1002;
    public const int ERR_SHM = 1003;
    public const int ERR_DATABASE = 1004;
    public const int ERR_RPC = 1005;

    public const int ERR_NOT_AUTHORIZED_CONNECT = 1006;
    public const int ERR_WRONG_GAME_STATE = 1007;
    #endregion

    #region voxel updates
    /// <summary>
    /// The voxel update block runs from 1100 to 1104.
    /// </summary>
    public const int ERR_VOXEL_NOT_EMPTY = 1100;
    public const int ERR_VOXEL_IS_EMPTY = 1101;
    public const int ERR_VOXEL_VIEW_POSITION = 1102;
    public const int ERR_VOXEL_EXCEPTION_OPENGL_NOT_READY = 1103;
    public const int ERR_VOXEL_UNKNOWN_EXCEPTION = 1104;
    #endregion

    #region weapon 1200-1299
    /// <summary>
    /// This has the same value, 1212, as ERR_WEAPON_NO_AMMO below, so a received 1212 matches both
    /// names. A C# switch can list only one of them as a case label.
    /// </summary>
    public const int ERR_WEAPON_OUT_OF_AMMO = 1212;
    #endregion

    #region combat 1200-1299
    /// <summary>
    /// The combat block uses 1200 to 1213, skips 1214, and ends at 1215. The weapon region above
    /// also reuses a number from this range.
    /// </summary>
    public const int ERR_COOLDOWN = 1200;
    public const int ERR_YOU_DEAD = 1201;
    public const int ERR_TARGET_DEAD = 1202;
    public const int ERR_ONLINE_LIMIT = 1203;
    public const int ERR_TARGET_UNKNOWN = 1204;
    public const int ERR_INSTANCE_STATE = 1205;
    public const int ERR_YOUR_SIDE = 1206;
    public const int ERR_WRONG_STAGE = 1207;
    public const int ERR_MAP_LOCKED = 1208;
    public const int ERR_ALREADY_ACTIVE = 1209;
    public const int ERR_ALREADY_IN_PVP = 1210;
    public const int ERR_WEAPON_IS_BROKEN = 1211;
    public const int ERR_WEAPON_NO_AMMO = 1212;
    public const int ERR_MOB_IS_DEAD = 1213;
    public const int ERR_SLOT_OPERATION = 1215;
    #endregion

    #region Client exceptions
    /// <summary>
    /// This block runs from 3001 to 3014, with 3006 assigned to two names.
    /// </summary>
    public const int TASK_ERROR = 3001;
    public const int UNITY_EVENT_ERROR = 3002;
    public const int SHARED_OBJECT_ERROR = 3003;
    public const int SAFE_INVOKE_ERROR = 3004;
    public const int WRONG_STATEMACHINE_TRANSACTIONS = 3005;
    public const int OBJECT_DESTROYED = 3006;
    /// <summary>
    /// This equals OBJECT_DESTROYED (3006), so comparisons against either name accept both.
    /// </summary>
    public const int CREATE_INSTANCE_ERROR = 3006;
    public const int RUNTIME_ERROR = 3007;
    public const int MINOR_RUNTIME_ERROR = 3008;
    public const int DEBUG_CHAT_COMMAND = 3009;
    public const int LOADING_ERROR = 3010;
    public const int ADMIN_ACTION_WARNING = 3011;
    public const int THREADED_OPERATION_FAILED = 3012;
    public const int THREADED_OPERATION_FREEZE = 3013;
    public const int GAME_LOADING_FREEZE = 3014;
    #endregion

    #region SOCKET/HTTP
    /// <summary>
    /// The socket and HTTP block runs from 3101 to 3117, mixing socket and HTTP names within the
    /// same range.
    /// </summary>
    public const int SOCKET_UNKNOWN_MESSAGE = 3101;
    public const int SOCKET_UNABLE_TO_PARSE_AMF = 3102;
    public const int SOCKET_COMMAND_DID_NOT_RECIEVED_RESPONCE = 3103;
    public const int SOCKET_ERROR = 3104;
    public const int SOCKET_PACKAGE_SIZE_ERROR = 3105;
    public const int SOCKET_NATIVE_STATUS_ERROR = 3106;
    public const int SOCKET_INIT_CONNECTION_FAILED = 3107;

    public const int SOCKET_NO_DATA_TOO_LONG = 3108;
    public const int HTTP_CONNECTION_TIME_MAXED_OUT = 3109;
    public const int HTTP_UNABLE_TO_DOWNLOAD_FILE = 3110;
    public const int HTTP_UNABLE_TO_CONNECT = 3111;
    public const int SOCKET_EXIT_RESPONCE_NOT_RECIEVED = 3112;

    public const int SOCKET_ERROR_COUNTER = 3113;
    public const int SOCKET_TOO_MANY_RECONNECTS = 3114;
    public const int SOCKET_SERVER_NOT_RESPONDING = 3115;
    public const int UNABLE_TO_SEREALISE_AMF = 3116;
    public const int SOCKET_WRONG_REQUEST = 3117;
    #endregion

    #region UDP
    /// <summary>
    /// The UDP block occupies 3150 to 3154, in the upper half of the 3100 range.
    /// </summary>
    public const int UDP_UNKNOWN_STATUS = 3150;
    public const int UDP_UNKNOWN_WARNING = 3151;
    public const int UDP_CONNECTION_FAILED = 3152;
    public const int UDP_RECONNECT_FAILED = 3153;
    public const int UDP_IMPOSSIBLE_TO_CONNECT = 3154;
    #endregion

    #region game instance exceptions
    /// <summary>
    /// This block starts at 3202; 3201 is not assigned in this class.
    /// </summary>
    public const int PRIME_INSTANSE_DESYNCED = 3202;
    public const int PRIME_INSTANSE_VOXELS_DESYNCED = 3203;
    public const int PRIME_CONNECTION_LOST = 3204;
    public const int PRIME_INSTANSE_MINOR_DESYNC = 3205;
    #endregion

    #region Account exceptions
    public const int LOGIN_FAILED = 3301;
    public const int UNABLE_TO_CKECK_VERSION = 3302;
    #endregion

    #region Client interactions
    /// <summary>
    /// Interaction codes run from 3351 to 3362. The dialogue and shape entries and the pathfinding
    /// freeze share this block with the voxel build and dig cases.
    /// </summary>
    public const int VOXEL_INTERACTION_FORBIDDEN_DIG_BLOCK_INDESTRUCTABLE = 3351;
    public const int VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_HEIGHT = 3352;
    public const int VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_LOCATION_RULES = 3353;
    public const int VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_WIDTH = 3354;
    public const int VOXEL_INTERACTION_FORBIDDEN_BUILD_BY_REGION = 3355;
    public const int VOXEL_INTERACTION_FORBIDDEN_BUILD_TOO_MANY_SPAWNS = 3356;
    public const int VOXEL_INTERACTION_FORBIDDEN_DIG_BY_LOCATION_RULES = 3357;
    public const int VOXEL_INTERACTION_FORBIDDEN_DIG_BY_REGION = 3358;
    public const int VOXEL_INTERACTION_FORBIDDEN_DIG_BY_TYPE = 3359;
    public const int DIALOGUE_INTERACTION_FORBIDDEN_DIG_BY_GAME_MODE = 3360;
    public const int SHAPE_INTERACTION_FORBIDDEN_DIG_BY_GAME_MODE = 3361;

    public const int VOXEL_PATHFINDING_FREEZE = 3362;
    #endregion

    #region Content exceptions
    /// <summary>
    /// Content codes run from 3400 to 3403.
    /// </summary>
    public const int CONTENT_MISSING_ICON = 3400;
    public const int CONTENT_MISSING_DATA = 3401;
    public const int CONTENT_NOT_YET_LOADED = 3402;
    public const int CONTENT_CORRUPT_GRAPHICS = 3403;
    #endregion

    #region Inventory exceptions
    /// <summary>
    /// Inventory codes run from 3500 to 3507.
    /// </summary>
    public const int INVENTORY_ERROR_MOVE_ITEM = 3500;
    public const int INVENTORY_UNABLE_TO_UNEQUIP = 3501;
    public const int INVENTORY_UNABLE_TO_BUY_FULL = 3502;
    public const int INVENTORY_UNABLE_TO_USE_CONSUMABLE = 3503;
    public const int INVENTORY_ARTIKUL_WEAROUT = 3504;
    public const int INVENTORY_HEALTH_IS_FULL = 3505;

    public const int INVENTORY_NOT_HUNGRY = 3506;
    public const int INVENTORY_NOT_THIRSTY = 3507;
    #endregion

    #region Tutorial exceptions
    /// <summary>
    /// The tutorial, chat and cheat blocks start at 3600, 3700 and 3800.
    /// </summary>
    public const int TUTORIAL_WORLD_MAP_NOT_AVAILABLE = 3600;
    public const int TUTORIAL_MARATHON_NOT_AVAILABLE = 3601;
    public const int TUTORIAL_SHOP_NOT_AVAILABLE = 3602;
    #endregion

    #region Chat exceptions
    public const int ERR_CHAT_MESSAGE_COUNT_LIMIT = 3700;
    public const int ERR_CHAT_OBSCENE_MESSAGE = 3701;
    #endregion

    #region Cheats
    public const int FAT_CLIENT_DAMAGE_DESYNC = 3800;
    #endregion



    public const int FREE_SPACE_STARTUP_WARNING = 3900;
    public const int FREE_SPACE_ERROR = 3901;
    /// <summary>
    /// This equals FREE_SPACE_ERROR (3901), so a received 3901 matches both names.
    /// </summary>
    public const int IO_DETAILED_EXCEPTION = 3901;
}
