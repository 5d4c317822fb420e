using System.Collections.Generic;

namespace QuestsModule
{
    /// <summary>
    /// The player's active quests, by id.
    /// </summary>
    public class QuestsManager : SharedObject, ICurrentQuestsChecker
    {
        private readonly HashSet<int> activeQuests_ = new HashSet<int>();

        public bool HasActiveQuest(int id)
        {
            return activeQuests_.Contains(id);
        }
    }
}
