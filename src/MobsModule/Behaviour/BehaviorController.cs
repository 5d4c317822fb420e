using System.Collections.Generic;
using MobsModule.AI;
using PlayerModule;

namespace MobsModule.Behaviour
{
	/// <summary>
	/// Runs a mob's behaviours each frame, in the order they were added.
	/// </summary>
	public class BehaviorController
	{
		protected readonly PlayerModel model_;
		protected readonly List<BehaviorBase> behaviors_ = new List<BehaviorBase>();

		public BehaviorController(PlayerModel model)
		{
			model_ = model;
		}

		public void Update()
		{
			for (int i = 0; i < behaviors_.Count; i++)
			{
				behaviors_[i].Update();
			}
		}
	}
}
