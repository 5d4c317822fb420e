namespace GoalsModule
{
	/// <summary>
	/// A goal the player set: an object of a kind (a quest, an item ...), known by its own id.
	/// </summary>
	public class GoalModel
	{
		public int id;
		public GoalType type;
		public int objectId;
	}
}
