namespace ObjectsFinderModule
{
    /// <summary>
    /// What the finder charges for each step of a route; Apply takes each value from the cost
    /// table's row of the same name (a field without a row stays 0).
    /// </summary>
    public class CostData
    {
        public DicList<int, CostObjectData> data;

        public float actualVoxelDensity;
        public float artikulCount;
        public float bonusProb;
        public float closedLocation;
        public float craftArtikul;
        public float locationLevel;
        public float locationMove;
        public float mobDrop;
        public float mobGridLevelDiff;
        public float mobLevelDiff;
        public float openChestLoot;
        public float questChest;
        public float voxelCount;
        public float voxelDensity;
        public float voxelRespawnDuration;
        public float worldMapButton;
        public float worldMapMove;

        public void Apply()
        {
            foreach (var row in data.Values)
            {
                var field = typeof(CostData).GetField(row.name);
                if (field != null && field.FieldType == typeof(float))
                {
                    field.SetValue(this, row.value);
                }
            }
        }
    }
}
