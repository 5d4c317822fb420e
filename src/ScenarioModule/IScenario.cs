/*
 * Disposable scenario with a logic id, an entry setter, and activate and deactivate calls.
 */
using System;
using UnityEngine;

namespace ScenarioModule
{
    public interface IScenario : IDisposable
    {
        int LogicId { get; }
        void SetEntry(QuestScenariosEntries entry);
        void Activate();
        void Deactivate();
    }
}
