using MobsModule;
using PlayerModule;

namespace LastCraftMobsModule
{
	/// <summary>
	/// Makes the game's mob entities: the base entity (its body, where it stands) while the game's own
	/// LastCraftMobEntity waits for the equipment part.
	/// </summary>
	public class LastCraftMobsFactory : SharedObject, IMobsFactory
	{
		public MobEntity CreateEntity(PlayerModel playerModel)
		{
			return new MobEntity(playerModel);
		}
	}
}
