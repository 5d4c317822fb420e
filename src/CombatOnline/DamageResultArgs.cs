using System.Collections.Generic;
using RemoteData;

namespace CombatOnline {
	public class DamageResultArgs {
        public List<TargetDamageResult> targetResults;

		public DamageResultArgs() {
            // Never null after construction; starts empty.
            targetResults = new List<TargetDamageResult>();
		} 
	}

	public class TargetDamageResult {
		public string targetId;
		public int health;
		public int armor;
		public int damage;

		/// <summary>
		/// Only the id is set; health, armor and damage stay 0.
		/// </summary>
		public TargetDamageResult(string targetId) {
			this.targetId = targetId;

        }

	}



}
