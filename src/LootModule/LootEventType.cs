namespace LootModule
{
    public enum LootEventType
    {
        /// <summary>
        /// MoveLoot is 0, so it is the default value of an unset field.
        /// </summary>
        MoveLoot,
        TakeLoot
    }
}
