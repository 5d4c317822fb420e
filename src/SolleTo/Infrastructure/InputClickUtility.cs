using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The click utility of an input instance: a click must end near where the press started.
    /// </summary>
    public class InputClickUtility : ClickUtility<InputInstance>
    {
        public InputClickUtility(InputInstance instance)
            : base(instance, (int) GameContext.Game)
        {
        }

        protected override bool InsideThreshold
        {
            get { return Vector2.Distance(instance.StartPressPosition, instance.CurrentPosition) < model.clickDistanceTreshold; }
        }
    }
}
