namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The zone of the screen a touch started in: Rotate turns the camera.
    /// </summary>
    public enum MobileInputType
    {
        None,
        Rotate
    }
}
