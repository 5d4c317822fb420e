using MobsModule.Behaviour;
using MobsModule.Content;
using PlayerModule;
using UnityEngine;

namespace LastCraftMobsModule.AI
{
	/// <summary>
	/// The game's behaviour controller: a mob placed by a map behaviour talks with the player that
	/// speaks to it, and stands on the ground under it.
	/// </summary>
	public class LastCraftBehaviorController : BehaviorController
	{
		public LastCraftBehaviorController(PlayerModel model) : base(model)
		{
		}

		public MapMobBehaviorsEntries Behavior { get; private set; }

		public void SetBehavior(MapMobBehaviorsEntries behavior)
		{
			Behavior = behavior;
			behaviors_.Clear();
			behaviors_.Add(new DialogueBehavior(model_, "dialogue"));
		}

		/// <summary>
		/// Puts the mob on the first ground below a point one unit over its feet (characters aside);
		/// smooth goes a part of the way each frame, notify raises PositionChanged.
		/// </summary>
		public void AlignByGroundPosition(bool smooth, bool notify)
		{
			RaycastHit hit;
			var origin = model_.Position + Vector3.up;
			if (!Physics.Raycast(origin, -Vector3.up, out hit, 2f, ~RaycastModule.LayerManager.CHARACTERS_SERVICE_LAYERS, QueryTriggerInteraction.Ignore))
			{
				return;
			}
			var position = model_.Position;
			position.y = smooth ? Mathf.Lerp(position.y, hit.point.y, 10f * Time.deltaTime) : hit.point.y;
			if (notify)
			{
				model_.SetPosition(position, model_.Rotation);
			}
			else
			{
				model_.Position = position;
			}
		}
	}
}
