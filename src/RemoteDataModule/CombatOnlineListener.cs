/*
 * Turns incoming combat commands into typed C# events. Init pairs fourteen command names with a
 * message type through the inherited AddCommandHandler, and each handler passes the received
 * message to the matching public event through SafeInvoke. Code elsewhere subscribes to these
 * events to react to readiness, deaths, damage, hits, projectiles, voxels, falling, weapons,
 * cartridge slots and experience. In this class only Init registers the handlers, so no command
 * name below reaches an event until Init has run.
 */
using System;
using Online;

namespace RemoteDataModule
{
	public class CombatOnlineListener : OnlineMessengerApi
	{
		public event Action<ReadyMessage> ReadyMessageReceived;
		public event Action<DeathMessage> DeathMessageReceived;
		public event Action<PlayerDamageMessage> PlayerDamageMessageReceived;
		public event Action<VoxelMessage> VoxelMessageReceived;
		public event Action<PlayerProjectileShotMessage> PlayerProjectileShotMessageReceived;
		public event Action<PlayerProjectileHitMessage> PlayerProjectileHitMessageReceived;
		public event Action<DamageDataMessage> DamageDataMessageReceived;
		public event Action<HitListMessage> HitListMessageReceived;
		public event Action<DamageMessage> DamageMessageReceived;
		public event Action<DamageTypeMessage> DamageTypeMessageReceived;
		public event Action<PlayerFallingMessage> PlayerFallingMessageReceived;
		public event Action<WeaponMessage> WeaponMessageReceived;
		public event Action<CartridgeSlotMessage> CartridgeSlotMessageReceived;
		public event Action<ExpItemMessage> ExpItemMessageReceived;

		/// <summary>
		/// Each lambda reads its event field when a message arrives, not when Init runs, so
		/// subscribers added or removed after Init are still honoured.
		/// </summary>
		public override void Init()
		{
            // The string is the command name and the type argument is the class the message is
            // read into; for example, a "hit_list" command arrives as a HitListMessage and goes to
            // HitListMessageReceived.
            AddCommandHandler<ReadyMessage>("ready", message => ReadyMessageReceived.SafeInvoke(message));
			AddCommandHandler<DeathMessage>("death", message => DeathMessageReceived.SafeInvoke(message));
			AddCommandHandler<PlayerDamageMessage>("player_damage", message => PlayerDamageMessageReceived.SafeInvoke(message));
			AddCommandHandler<VoxelMessage>("voxel", message => VoxelMessageReceived.SafeInvoke(message));
			AddCommandHandler<PlayerProjectileShotMessage>("player_projectile_shot", message => PlayerProjectileShotMessageReceived.SafeInvoke(message));
			AddCommandHandler<PlayerProjectileHitMessage>("player_projectile_hit", message => PlayerProjectileHitMessageReceived.SafeInvoke(message));
			AddCommandHandler<DamageDataMessage>("damage_data", message => DamageDataMessageReceived.SafeInvoke(message));
			AddCommandHandler<HitListMessage>("hit_list", message => HitListMessageReceived.SafeInvoke(message));
			AddCommandHandler<DamageMessage>("damage", message => DamageMessageReceived.SafeInvoke(message));
			AddCommandHandler<DamageTypeMessage>("damage_type", message => DamageTypeMessageReceived.SafeInvoke(message));
			AddCommandHandler<PlayerFallingMessage>("player_falling", message => PlayerFallingMessageReceived.SafeInvoke(message));
			AddCommandHandler<WeaponMessage>("weapon", message => WeaponMessageReceived.SafeInvoke(message));
			AddCommandHandler<CartridgeSlotMessage>("cartridge_slot", message => CartridgeSlotMessageReceived.SafeInvoke(message));
			AddCommandHandler<ExpItemMessage>("exp_item", message => ExpItemMessageReceived.SafeInvoke(message));
		}
	}
}
