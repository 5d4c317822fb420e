/*
 * Shows one counter as a clone of a template label placed under the same parent; each setter
 * rewrites its text as amount over need, and Dispose destroys the clone.
 */
using System;
using UnityEngine;

namespace RequirementsModule
{
    /// <summary>
    /// One counter of a multi-requirement block: a clone of the template that shows the amount
    /// reached over the amount needed.
    /// </summary>
    public class RequirementArtikulWidget : IDisposable
    {
        public int Key1 { get; private set; }

        private readonly UILabel label_;
        private int amount_;
        private int maxAmount_;

        public RequirementArtikulWidget(int key1, UILabel template)
        {
            Key1   = key1;
            label_ = UnityEngine.Object.Instantiate(template);
            // Passing false keeps the clone's local position, rotation and scale as they were,
            // rather than the world ones.
            label_.transform.SetParent(template.transform.parent, false);
            label_.gameObject.SetActive(true);
        }

        public void SetMaxAmount(int maxAmount)
        {
            maxAmount_ = maxAmount;
            Refresh();
        }

        public void SetAmount(int amount)
        {
            amount_ = amount;
            Refresh();
        }

        public void Dispose()
        {
            UnityEngine.Object.Destroy(label_.gameObject);
        }

        private void Refresh()
        {
            // Both values start at zero, so SetAmount(3) before any SetMaxAmount shows "3/0".
            label_.text = string.Format("{0}/{1}", amount_, maxAmount_);
        }
    }
}
