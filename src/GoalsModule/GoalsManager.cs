using System.Collections.Generic;

namespace GoalsModule
{
	/// <summary>
	/// The player's goals: an object of a kind set as a goal, once, and unset again by the goal's id.
	/// </summary>
	public class GoalsManager : SharedObject
	{
		private readonly List<GoalModel> goals_ = new List<GoalModel>();
		private int lastId_;

		/// <summary>
		/// Null when the object is no goal.
		/// </summary>
		public GoalModel FindGoal(GoalType type, int objectId)
		{
			return goals_.Find(goal => goal.type == type && goal.objectId == objectId);
		}

		public void InvokeSetGoal(GoalType type, int objectId)
		{
			if (FindGoal(type, objectId) == null)
			{
				goals_.Add(new GoalModel { id = ++lastId_, type = type, objectId = objectId });
			}
		}

		public void InvokeUnsetGoal(int id)
		{
			goals_.RemoveAll(goal => goal.id == id);
		}
	}
}
