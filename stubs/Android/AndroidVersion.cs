// Stand-in for the Android version query of the Android plug-in: a desktop run is no Android device.
public static class AndroidVersion
{
    /// <summary>The device's API level; 0 off Android.</summary>
    public static int SDK_INT
    {
        get { return 0; }
    }
}
