namespace ObjectsFinderModule
{
    /// <summary>
    /// What a search looks for: an object type and an id (0 for any object of the type).
    /// </summary>
    public struct FinderObjectArgs
    {
        public readonly int type;
        public readonly int id;

        public FinderObjectArgs(int type, int id)
        {
            this.type = type;
            this.id = id;
        }
    }
}
