using SolleTo.Infrastructure;

/// <summary>
/// The input shared by the game: the instance of the latest pointer press, which a HUD button
/// press without its own instance stands for.
/// </summary>
public class InputModel : SharedObject
{
    public InputInstance CurrentInstance;

    /// <summary>
    /// The point auto-aim steers the camera to, or null without a target; found within
    /// autoAimMaxAngle degrees of the view's middle.
    /// </summary>
    public UnityEngine.Vector3? autoAimTarget;

    public float autoAimMaxAngle;

    /// <summary>
    /// The screen point the player aims at: the middle of the screen, under the crosshair.
    /// </summary>
    public UnityEngine.Vector2 Target
    {
        get { return new UnityEngine.Vector2(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f); }
    }
}
