/*
 * Goal source kinds; Unknown is zero and the others count upward from one.
 */
namespace GoalsModule
{
	public enum GoalType
	{
		Unknown = 0,
		Quest,
		Recipe,
		Artikul,
		RecipeRequirement,
		Dialogue
	}
}
