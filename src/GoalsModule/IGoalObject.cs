/*
 * A trackable goal with an id, a type, a title and task ids. The per-task queries take one of the
 * ids in Tasks. Events report completion, changes to the perform state, and task updates or
 * completions by task id. GetTaskFinderObject returns a type and an object id through out
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace GoalsModule
{
  public interface IGoalObject : IDisposable
  {
    event Action Completed;
    event Action<bool> Performed;
    event Action<int> TaskUpdated;
    event Action<int> TaskCompleted;

    int Id { get; }
    int MainObjectId { get; }
    GoalType Type { get; }
    bool IsPerform { get; }
    string Title { get; }
    string Description { get; }
    IEnumerable<int> Tasks { get; }
    bool IsNextTrackingOnComplete { get; }

    bool IsTaskExist(int taskId);
    string GetTaskTitle(int taskId);
    bool IsTaskComplete(int taskId);
    bool IsSpecialTask(int taskId);
    GoalTaskType GetTaskType(int taskId);
    void GetTaskFinderObject(int taskId, out int type, out int objectId);
  }
}
