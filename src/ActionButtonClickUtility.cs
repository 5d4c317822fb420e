/*
 * Click detector for an action button: a press counts as a click only while the pointer stays
 * within the model's click distance threshold of where it started.
 */
using UnityEngine;
using SolleTo.Infrastructure;

public class ActionButtonClickUtility : ClickUtility<ActionButtonHierarchy>
{
    public ActionButtonClickUtility(ActionButtonHierarchy instance)
        : base(instance, 2)
    {
    }

    protected override bool InsideThreshold
    {
        get 
        {
            // With no input instance there is no movement to measure, so the press counts as
            // inside the threshold.
            if (instance.inputInstance == null)
            {
                return true;
            }
            return Vector2.Distance(instance.inputInstance.StartPressPosition, instance.inputInstance.CurrentPosition) < model.clickDistanceTreshold;
        }
    }
}
