/*
 * Gathers layering numbers used across the UI: integer sort values in UISort, float camera depth
 * values, two group ids, and a slot size in UIStandart.
 */
using NguiTools;
using UnityEngine;

public class UISort
{
    /// <summary>
    /// The integer sort values are not declared in numeric order; AIM_SCOPE at 1 sits below
    /// CONTROLS at 2 though it is declared after it.
    /// </summary>
    public const int CONTROLS = 2;
    public const int CHAT_IN_GAME = 3;
    public const int CROSSHAIR = 10;
    public const int AIM_SCOPE = 1;
    public const int FULL_WINDOW = 50;
    public const int FULL_WINDOW_CHILDREN = 55;
    public const int WORLD_MAP = 65;
    public const int WINDOW_BACKGROUND = 75;
    public const int COMMON_HUD = 100;

    public const int WINDOWS_MANAGER_FROM = 301;

    /// <summary>
    /// WINDOW_DROPDOWN and IN_WINDOW_ELEMENTS share 310, so neither value alone places one above
    /// the other.
    /// </summary>
    public const int WINDOW_DROPDOWN = 310;
    public const int IN_WINDOW_ELEMENTS = 310;

    public const int DETACHED_ATLAS = 800;

    public const int DRAG_AND_DROP = 900;
    public const int CONTEXT_MENU = 901;
    public const int HUD_OVER_WINDOW = 902;
    public const int TUTORIAL = 910;
    public const int TUTORIAL_DEATH_SCREEN = 950;
    public const int DEATH_SCREEN = 999;
    public const int CHAT_FULL_SCREEN = 1000;
    public const int PURCHASE_POPUP = 1001;
    public const int FX_SCREEN = 1010;
    public const int COMIX = 1011;
    public const int UNIVERSAL_BACKGROUND = 1018;
    public const int SPLASH_TIPS = 1019;
    public const int LOADING_SCREEN = 1020;
    public const int FIRST_LAUNCH_SCREEN = 1022;
    public const int DIALOGUE_WINDOW = 1023;
    public const int DEBUG_INFO = 1025;
    public const int RATE_WINDOW = 1026;
    public const int POPUP_MESSAGES = 1100;
    public const int ERROR_POPUP_MESSAGES = 1101;

    public const int ADMIN_WINDOW = 1200;

    public const int UBER_ALLES = 1999;

    public const float CAMERA_DEPH_BACKGROUND = 1f;
    public const float CAMERA_DEPH_BACKGROUND_SKYBOX = 2f;//Only to seaparte screen and background
    public const float CAMERA_DEPH_BACKGROUND_MODEL = 3f;
    public const float CAMERA_DEPH_VOXEL_ENVIRONMENT = 4f;
    /// <summary>
    /// CAMERA_DEPH_VOXEL_EFFECTS equals CAMERA_DEPH_WEAPON at 7, and it lies above
    /// CAMERA_DEPH_PLAYER at 6 despite being declared before it.
    /// </summary>
    public const float CAMERA_DEPH_VOXEL_EFFECTS = 7f;
    public const float CAMERA_DEPH_PLAYER = 6f;
    public const float CAMERA_DEPH_WEAPON = 7f;
    public const float CAMERA_DEPH_GUI = 8f;
    public const float CAMERA_DEPH_SHOP = 9f;
    public const float CAMERA_DEPH_UI3D = 10f;
    public const float CAMERA_DEPH_KILL_CAM = 20f;

    /// <summary>
    /// INVENTORY_GROUP and MENU_GROUP hold 2 and 3, the same numbers as CONTROLS and CHAT_IN_GAME,
    /// so a bare number does not tell which constant produced it.
    /// </summary>
    public const int INVENTORY_GROUP = 2;
    public const int MENU_GROUP = 3;
}

public class UIStandart
{
    /// <summary>
    /// Unlike the constants above, SLOT_SIZE is a mutable static field, so any code can change it
    /// at run time and every later reader sees the new value.
    /// </summary>
    public static int SLOT_SIZE = 120;
}
