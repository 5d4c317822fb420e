/*
 * Each DeserializeSettings call replaces the static InteractiveObjectDetector entry with a new one
 * and fills it, so readers see settings only after that call.
 */
using SolleTo.Content;

namespace InteractiveObjectDetectorModule
{
    /// <summary>
    /// The interactive object detector settings.
    /// </summary>
    public class InteractiveObjectDetectorContentMap : ContentMapBase
    {
        public static InteractiveObjectDetectorSettingsEntry InteractiveObjectDetector;

        public override void DeserializeSettings()
        {
            InteractiveObjectDetector = new InteractiveObjectDetectorSettingsEntry();
            InteractiveObjectDetector.Deserialize();
        }
    }
}
