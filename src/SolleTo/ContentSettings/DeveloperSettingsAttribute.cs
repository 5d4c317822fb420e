using System;

namespace SolleTo.ContentSettings
{
    /// <summary>
    /// Marks a class of static developer switches (such as SoundsDeveloperSettings).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DeveloperSettingsAttribute : Attribute
    {
    }
}
