namespace TaggedComponentsModule
{
    /// <summary>
    /// Adds the components of its module to a holder for the tags it knows; found by reflection.
    /// </summary>
    public abstract class ComponentAssigner
    {
        public abstract void Init(ComponentsHolder holder, int tag);
    }
}
