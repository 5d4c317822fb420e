namespace LootModule
{
    public enum LootEventType
    {
        /// <summary>
        /// MoveLoot is 0, so it is the default value of an unset field.
        /// </summary>
        MoveLoot,
        TakeLoot,
        /// <summary>
        /// The local player took the items; the server has still to confirm.
        /// </summary>
        MyPlayerTaken,
        /// <summary>
        /// The server took the items out.
        /// </summary>
        ChangedByServer
    }
}
