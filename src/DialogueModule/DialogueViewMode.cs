/*
 * Display modes of the dialogue view, Disabled being the first.
 */
namespace DialogueModule
{
	public enum DialogueViewMode
	{
		Disabled,
		Line,
		Options,
		Accept,
		Radio
	}
}
