using System.Collections.Generic;
using RemoteData;
using SolleTo.Requirements;

namespace RequirementsModule
{
    /// <summary>
    /// The player's requirement tasks of the location: one model per kind and object, its value
    /// from the requirements sync and moved by each requirements update.
    /// </summary>
    public class RequirementController : SharedObject, IRequirementController
    {
        private readonly Dictionary<string, RequirementTaskModel> tasks_ = new Dictionary<string, RequirementTaskModel>();
        private readonly List<RequirementTaskController> watchers_ = new List<RequirementTaskController>();
        private RequirementsSyncModel syncModel_;
        private RequirementModel      requirementModel_;

        public override void Init()
        {
            requirementModel_ = GetSharedObject<RequirementModel>();
            SyncModelsManager.Get(out syncModel_);
            syncModel_.RequirementsSynchronized += HandleRequirementsSynchronized;
            syncModel_.RequirementsChanged      += HandleRequirementChanged;
        }

        public override void Dispose()
        {
            syncModel_.RequirementsSynchronized -= HandleRequirementsSynchronized;
            syncModel_.RequirementsChanged      -= HandleRequirementChanged;
            foreach (var watcher in watchers_)
                watcher.Dispose();
        }

        /// <summary>
        /// The task of the entry's kind and object, made on first ask with the entry's need and the
        /// value the sync gave.
        /// </summary>
        public RequirementTaskModel GetTaskModel(IRequirementsEntry entry)
        {
            RequirementTaskModel task;
            var key = TaskKey(entry.RequirementId, entry.Key1);
            if (!tasks_.TryGetValue(key, out task))
            {
                IRequirement requirement;
                var checkType = requirementModel_.TryGetRequirement(entry.RequirementId, out requirement) ? requirement.CheckType : RequirementCheckType.MoreOrEqual;
                task = new RequirementTaskModel(entry.RequirementId, entry.Key1, (int) entry.Value, checkType);
                tasks_[key] = task;
                task.SetCurrentValue(SyncedValue(entry.RequirementId, entry.Key1));
                Watch(task);
            }
            return task;
        }

        /// <summary>
        /// Hands the task to its kind's task controller, where the kind has one: each change it
        /// signals sets the value the kind reads, or marks the task reached where the kind holds
        /// no value (a zone entered).
        /// </summary>
        private void Watch(RequirementTaskModel task)
        {
            IRequirement requirement;
            if (!requirementModel_.TryGetRequirement(task.RequirementId, out requirement))
                return;
            var watcher = requirement.GetTask();
            if (watcher == null)
                return;
            watcher.Init(task.Key1);
            watcher.Changed += () =>
            {
                int value;
                task.SetCurrentValue(requirement.TryGetValue(task.Key1, out value) ? value : 1);
            };
            watchers_.Add(watcher);
        }

        public bool CheckRequirement(IRequirementsEntry requirement)
        {
            return GetTaskModel(requirement).Complete;
        }

        public RequirementTaskController GetTask(string requirementId)
        {
            IRequirement requirement;
            return requirementModel_.TryGetRequirement(requirementId, out requirement) ? requirement.GetTask() : null;
        }

        /// <summary>
        /// The title of the task's object as its kind names it, else the kind's title.
        /// </summary>
        public string GetItemTitle(RequirementTaskModel task)
        {
            IRequirement requirement;
            var title = requirementModel_.TryGetRequirement(task.RequirementId, out requirement) ? requirement.GetItemTitle(task.Key1) : null;
            return string.IsNullOrEmpty(title) ? task.RequirementTypeEntry.title : title;
        }

        private int SyncedValue(string requirementId, int key1)
        {
            foreach (var message in syncModel_.Requirements.Values)
            {
                if (message.requirementId == requirementId && message.key1 == key1)
                    return message.value;
            }
            return 0;
        }

        private void HandleRequirementsSynchronized()
        {
            foreach (var task in tasks_.Values)
                task.SetCurrentValue(SyncedValue(task.RequirementId, task.Key1));
        }

        private void HandleRequirementChanged(RequirementMessage message)
        {
            RequirementTaskModel task;
            if (tasks_.TryGetValue(TaskKey(message.requirementId, message.key1), out task))
                task.SetCurrentValue(message.value);
        }

        private static string TaskKey(string requirementId, int key1)
        {
            return requirementId + ":" + key1;
        }
    }
}
