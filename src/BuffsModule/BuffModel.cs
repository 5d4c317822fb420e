namespace BuffsModule
{
    /// <summary>
    /// A buff on a player, by its id.
    /// </summary>
    public class BuffModel
    {
        public int id;
    }
}
