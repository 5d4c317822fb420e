namespace ObjectsFinderModule
{
    /// <summary>
    /// One row of the cost table: a cost by its name.
    /// </summary>
    public class CostObjectData
    {
        public int id;
        public string name;
        public float value;
    }
}
