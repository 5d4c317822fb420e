/*
 * Each update, turns a non-static mob toward the eyes of the player it is in dialogue with, and
 * does nothing when there is no such player.
 */
using MobsModule;
using MobsModule.AI;
using PlayerModule;

namespace LastCraftMobsModule.AI
{
	public class DialogueBehavior : BehaviorBase
	{
		public DialogueBehavior(PlayerModel model, string name) : base(model, name)
		{ }

		protected override void OnUpdate()
		{
			// A static mob is never turned, even while it has a dialogue target.
			if (mob_.AIModel.DialogueTargetPlayer != null && !mob_.IsStatic)
			{
				BehaviorUtils.AimOnTarget(model_, mob_.AIModel.DialogueTargetPlayer.EyesPosition, 45f);
			}
		}
	}
}
