namespace BuildingsModule
{
    /// <summary>
    /// The buildings' part of the settings table (nothing reads a value of it yet).
    /// </summary>
    public class BuildingSettingsEntry : ContentSettingsModule.SettingsItem
    {
    }
}
