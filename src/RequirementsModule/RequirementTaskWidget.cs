/*
 * Shows one requirement task, or a group of them, as a UI row cloned from a template. The
 * constructor clones the template and adds one artikul widget per task for multi requirements. It
 * then subscribes to each model's events before calling Refresh once. Model events rerun only
 * RefreshTaskStatus, which updates the done sprite and title and raises Updated. Artikul amounts
 * and table layout change only when Refresh is called. Dispose unsubscribes and destroys the
 * clone.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;
using UnityEngine;

namespace RequirementsModule
{
    public class RequirementTaskWidget<T> : IDisposable where T : RequirementTaskModel
    {
        public event Action<bool, Vector3, T> DetailPressed;
        public Action                         Updated;

        public            RequirementTaskWidgetHierarchy Hierarchy { get { return hierarchy_; } }
        private readonly  RequirementTaskWidgetHierarchy hierarchy_;
        private readonly  List<T>                        requirementTaskModels_;
        private readonly  bool                           multiTask_;
        private readonly  List<RequirementArtikulWidget> artikulWidgets_;
        private           bool                           overrideTitle_;

        public RequirementTaskWidget(T requirementTaskModel, RequirementTaskWidgetHierarchy templateHierarchy)
        : this(new [] { requirementTaskModel }, templateHierarchy, false) {}

        /// <summary>
        /// The first model decides multiTask_ and supplies the title and detail target. An empty
        /// sequence therefore fails at index 0.
        /// </summary>
        public RequirementTaskWidget(IEnumerable<T> requirementTaskModels, RequirementTaskWidgetHierarchy templateHierarchy, bool overrideTitle = false)
        {
            overrideTitle_ = overrideTitle;
            hierarchy_     = UnityEngine.Object.Instantiate(templateHierarchy);
            // Passing false keeps the clone's local transform, placing it under the template's
            // parent.
            hierarchy_.transform.SetParent(templateHierarchy.transform.parent, false);
            hierarchy_.gameObject.SetActive(true);
            requirementTaskModels_ = new List<T>(requirementTaskModels);
            bool artikulWidgetsIsActive = hierarchy_.artikulWidgetTemplate != null;
            // multiTask_ can be true only when an artikul widget template exists. Without one,
            // even a multi requirement gets the single-task layout.
            multiTask_        = artikulWidgetsIsActive && RequirementUtils.IsMultiRequirement(requirementTaskModels_[0].RequirementId);

            if (hierarchy_.artikulWidgetTemplate != null)
                hierarchy_.artikulWidgetTemplate.gameObject.SetActive(false);

            if (artikulWidgetsIsActive && multiTask_)
            {
                artikulWidgets_ = new List<RequirementArtikulWidget>();

                foreach (var taskModel in requirementTaskModels_)
                {
                    var artikulWidget = new RequirementArtikulWidget(taskModel.Key1, hierarchy_.artikulWidgetTemplate);
                    artikulWidget.SetMaxAmount(taskModel.NeedValue);
                    artikulWidgets_.Add(artikulWidget);
                }

                if (hierarchy_.artikulWidgetsGrid != null)
                    hierarchy_.artikulWidgetsGrid.repositionNow = true;
            }
            else if (!multiTask_ && hierarchy_.artikulWidgetsGrid != null)
                hierarchy_.artikulWidgetsGrid.gameObject.SetActive(false);

            var firstTaskModel = requirementTaskModels_[0];
            var visibleDetail  = artikulWidgetsIsActive && !multiTask_ && !string.IsNullOrEmpty(firstTaskModel.RequirementTypeEntry.description);

            // Отключить кнопку детального описания вообще
            visibleDetail = false;
            
            if (hierarchy_.detailLabel != null)
            {
                hierarchy_.detailLabel.text = string.Concat("[u]", Localisations.Get("UI_Details", false));
                hierarchy_.detailLabel.gameObject.SetActive(visibleDetail);
                // The label position is read when the press happens, not when the handler is
                // attached.
                UIEventListener.Get(hierarchy_.detailLabel.gameObject).onPress += (go, press) => DetailPressed.SafeInvoke(press, hierarchy_.detailLabel.transform.position, firstTaskModel);
            }

            foreach (var taskModel in requirementTaskModels_)
            {
                taskModel.CompleteChanged      += HandleRequirementTaskComplete;
                taskModel.CurrentValueChanged  += HandleRequirementTaskCurrentValueChanged;
            }

            Refresh();
        }

        public void Dispose()
        {
            foreach (var taskModel in requirementTaskModels_)
            {
                taskModel.CompleteChanged     -= HandleRequirementTaskComplete;
                taskModel.CurrentValueChanged -= HandleRequirementTaskCurrentValueChanged;
            }
            // Unsubscribing first means models that outlive this row stop calling
            // RefreshTaskStatus on a hierarchy about to be destroyed.
            ClearArtikulWidgets();
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
        }

        public void Refresh()
        {
            RefreshTaskStatus();
            
            if (artikulWidgets_ != null)
            {
                // The loop is bounded by the model count and relies on one widget per model in the
                // same order, as the constructor builds them.
                for (int i = 0; i < requirementTaskModels_.Count; i++)
                {
                    var artikulWidget = artikulWidgets_[i];
                    var taskModel     = requirementTaskModels_[i];
                    artikulWidget.SetAmount(taskModel.CurrentValue);
                }
            }

            if (hierarchy_.table != null)
                hierarchy_.table.Reposition();
        }

        public void SetVisibleStatus(bool visible)
        {
            if (hierarchy_.statusRoot != null)
                hierarchy_.statusRoot.SetActive(visible);
        }

        private void RefreshTaskStatus()
        {
            var isDone = IsComplete();
            hierarchy_.doneSprite.gameObject.SetActive(isDone);
            // The undone sprite is always hidden, so an incomplete task shows neither sprite.
            hierarchy_.undoneSprite.gameObject.SetActive(false);

            var firstTask  = requirementTaskModels_[0];
            var controller = Shared.Get<RequirementController>();

            if (!overrideTitle_)
            {
                // A single task's title comes from RequirementController.GetItemTitle. A
                // multi-task row uses the type title plus a colon, so "Wood" becomes "Wood:".
                string title = !multiTask_ ? controller.GetItemTitle(firstTask) : firstTask.RequirementTypeEntry.title;
                if (multiTask_)
                    title += ":";
                hierarchy_.titleLabel.text = title;
                hierarchy_.titleLabel.gameObject.SetActive(true);
            }
            else
            {
                hierarchy_.titleLabel.gameObject.SetActive(false);
            }

            Updated.SafeInvoke();
        }

        private void HandleRequirementTaskComplete(RequirementTaskModel taskModel)        { RefreshTaskStatus(); }

        private void HandleRequirementTaskCurrentValueChanged(RequirementTaskModel taskModel) { RefreshTaskStatus(); }

        /// <summary>
        /// The row counts as done only when every model is Complete, so one incomplete model makes
        /// it undone.
        /// </summary>
        private bool IsComplete()
        {
            for (int i = 0; i < requirementTaskModels_.Count; i++)
            {
                var taskModel = requirementTaskModels_[i];
                if (!taskModel.Complete) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns at once when no artikul widgets were built. Otherwise it disposes each one and
        /// empties the list, so a repeat call disposes nothing.
        /// </summary>
        private void ClearArtikulWidgets()
        {
            if (artikulWidgets_ == null)
            {
                return;
            }
            
            for (int i = 0; i < artikulWidgets_.Count; i++)
            {
                artikulWidgets_[i].Dispose();
            }
            artikulWidgets_.Clear();
        }
    }
}
