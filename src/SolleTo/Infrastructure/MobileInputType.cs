namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The zone of the screen a touch started in: Rotate turns the camera, Move (the move
    /// joystick) walks.
    /// </summary>
    public enum MobileInputType
    {
        None,
        Rotate,
        Move
    }
}
