/*
 * Disposable goal object that adds a quest entry plus open and sequence flags.
 */
using GoalsModule;
using QuestsModule.Content;
using System;

namespace QuestsModule
{
    public interface IQuestObject : IGoalObject, IDisposable
    {
        QuestsEntries Entry { get; }

        bool IsOpen { get; }
        bool Sequence { get; }
    }
}
