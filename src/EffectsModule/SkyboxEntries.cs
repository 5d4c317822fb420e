using SolleTo.Content;

namespace EffectsModule
{
    /// <summary>
    /// One skybox row, keyed by its id.
    /// </summary>
    public class SkyboxEntries : ContentItem
    {
        public int id;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            base.Deserialize();
        }
    }
}
