using CombatOnline;

namespace FatClientDamageModule
{
	public static class FatClientUtils
	{
		/// <summary>
		/// The damage taken by the armour first, the rest by the health; neither goes below zero.
		/// For example, 30 on 100 health and 20 armour leaves 90 and 0.
		/// </summary>
		public static void InflictDamage(ref TargetDamageResult result, int damage, int health, int armor)
		{
			int absorbed = System.Math.Min(damage, armor);
			result.damage = damage;
			result.armor = armor - absorbed;
			result.health = System.Math.Max(health - (damage - absorbed), 0);
		}

		public static bool ValuesDesynced(int local, int remote)
		{
			return local != remote;
		}
	}
}
