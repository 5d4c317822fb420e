using MobsModule;
using PlayerModule;

namespace LastCraftMobsModule
{
    /// <summary>
    /// Makes the game's mob entities.
    /// </summary>
    public class LastCraftMobsFactory : SharedObject, IMobsFactory
    {
        public MobEntity CreateEntity(PlayerModel playerModel)
        {
            return new LastCraftMobEntity(playerModel);
        }
    }
}
