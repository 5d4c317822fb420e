using SolleTo.Content;

namespace MobsModule.Content
{
    /// <summary>
    /// One mob body model. head_twist above 0 lets the head turn towards what it looks at.
    /// </summary>
    public class MobModelsEntries : ContentItem
    {
        public int id;
        public int head_twist;

        public override void Deserialize()
        {
            id = TryGetInt("id", 0);
            intKey = id;
            head_twist = TryGetInt("head_twist", 0);
            base.Deserialize();
        }
    }
}
