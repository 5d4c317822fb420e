namespace StatsModule
{
    /// <summary>
    /// The location's stats: each location starts from the plain stats, the speed from the move
    /// speed and the damage from the selected weapon.
    /// </summary>
    public class StatsOnlineController : SharedObject
    {
        public override void Init()
        {
            GetSharedObject<StatsController>().ClearStats();
        }
    }
}
