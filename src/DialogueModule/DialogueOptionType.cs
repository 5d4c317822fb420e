/*
 * Kinds of dialogue option, with explicit values from one to six.
 */
namespace DialogueModule
{
	public enum DialogueOptionType
	{
		CompletedQuest = 1,
		ActiveQuest = 2,
		NewQuest = 3,
		Info = 4, 
		Undefined = 5,
		NewInfo = 6
	}
}
