/*
 * Holds per-target damage outcomes. DamageResultArgs starts with an empty, non-null list, and each
 * TargetDamageResult records one target's health, armor and damage.
 */
using System.Collections.Generic;
using RemoteData;

namespace CombatOnline {
	public class DamageResultArgs {
        public List<TargetDamageResult> targetResults;

		public DamageResultArgs() {
            targetResults = new List<TargetDamageResult>();
		} 
	}

	public class TargetDamageResult {
		public int id;
		public string attackerId;
		public string targetId;
		public int health;
		public int armor;
		public int damage;

		/// <summary>
		/// Leaves id, health, armor and damage at 0 and attackerId null.
		/// </summary>
		public TargetDamageResult(string targetId) {
			this.targetId = targetId;

        }

		public TargetDamageResult(string targetId, int health, int armor, int damage) {
			this.targetId = targetId;
			this.health = health;
			this.armor = armor;
			this.damage = damage;
		}

		/// <summary>
		/// Makes a shallow copy. Every field is an int or an immutable string, so the copy can
		/// change independently of the original.
		/// </summary>
		public TargetDamageResult Clone() {
			return (TargetDamageResult) MemberwiseClone();
		}

	}



}
