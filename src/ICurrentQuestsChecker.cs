/// <summary>
/// An ISharedObject that also reports, for an int id, whether a quest is active.
/// </summary>
public interface ICurrentQuestsChecker : ISharedObject
{
	bool HasActiveQuest(int id);
}
