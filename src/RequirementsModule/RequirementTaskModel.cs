using System;
using SolleTo.Requirements;
using SolleTo.Utils;

namespace RequirementsModule
{
    /// <summary>
    /// The player's progress on one task: a requirement kind, the object it counts (Key1), the
    /// value it needs and the value reached; complete when the value meets the need the way the
    /// kind checks it.
    /// </summary>
    public class RequirementTaskModel
    {
        public string RequirementId { get; private set; }
        public int    Key1          { get; private set; }
        public int    NeedValue     { get; private set; }
        public int    CurrentValue  { get; private set; }
        public bool   Complete      { get; private set; }

        public event Action<RequirementTaskModel> CompleteChanged;
        public event Action<RequirementTaskModel> CurrentValueChanged;

        private readonly RequirementCheckType checkType_;

        public RequirementTaskModel(string requirementId, int key1, int needValue, RequirementCheckType checkType)
        {
            RequirementId = requirementId;
            Key1          = key1;
            NeedValue     = needValue;
            checkType_    = checkType;
        }

        /// <summary>
        /// The row of the requirement_types table for this kind (an empty one where it has none).
        /// </summary>
        public RequirementTypesEntries RequirementTypeEntry
        {
            get
            {
                RequirementTypesEntries entry;
                if (RequirementContentMap.RequirementTypes != null && RequirementContentMap.RequirementTypes.TryGetValue(RequirementId, out entry))
                    return entry;
                return new RequirementTypesEntries { id = RequirementId, title = string.Empty, description = string.Empty };
            }
        }

        public void SetCurrentValue(int value)
        {
            if (value == CurrentValue && Complete == IsMet(value))
                return;
            CurrentValue = value;
            CurrentValueChanged.SafeInvoke(this);
            var complete = IsMet(value);
            if (complete != Complete)
            {
                Complete = complete;
                CompleteChanged.SafeInvoke(this);
            }
        }

        private bool IsMet(int value)
        {
            return checkType_ == RequirementCheckType.MoreOrEqual ? value >= NeedValue : value > 0;
        }
    }
}
