/*
 * Lays out a list of widgets in a grid built from a prefab under a parent widget. When the count
 * is odd, the first widget is moved into a separate slot and the grid is shifted down. The
 * constructor loads and instantiates the prefab, sets the spacing and cell size, and wires an
 * invisible button to the InvisibleButtonClick event. After Dispose the two setters do nothing.
 */
using System;
using System.Collections.Generic;
using SolleTo.Infrastructure;
using UnityEngine;

namespace GuiElementsModule
{
    public class OddGrid : IDisposable
    {
        private bool disposed_ = false;
        private OddGridHierarchy hierarchy_;
        private List<UIWidget> elements_;
        private bool haveOddElement_ = false;
        public event Action InvisibleButtonClick;

        public OddGrid(UIWidget parent)
        {
            var prefabsManager = Shared.Get<PrefabsManager>();
            prefabsManager.Load(PrefabHolders.GuiElementsPrefabHolder);
            hierarchy_ = prefabsManager.InstantiateIn<OddGridHierarchy>(PrefabNamesNGUI.OddGridWidget, parent.transform);
            // Relative anchors 0,0,1,1 with zero offsets stretch the prefab's root widget over the
            // whole parent.
            hierarchy_.widget.SetAnchor(parent.gameObject, 0f, 0, 0f, 0, 1f, 0, 1f, 0);
            SetSpacing(30f, 30f);
            SetCellSize(870, 95);
            // ButtonSet.Up also copies the button's defaultColor into its disabledColor and puts
            // the handler on onClick.
            ButtonSet.Up(hierarchy_.invisibleCancelButton, InvokeCancel, HudSystem.ButtonSetGroup.InWindow);
        }

        public GameObject Container { get { return hierarchy_.gameObject; } }

        private void InvokeCancel()
        {
            InvisibleButtonClick.SafeInvoke();
        }

        public void SetSpacing(float x, float y)
        {
            if (disposed_) return;
            hierarchy_.grid.spacing.Set(x, y);
        }

        public void SetCellSize(int x, int y)
        {
            if (disposed_) return;
            hierarchy_.grid.cellWidth = x;
            hierarchy_.grid.cellHeight = y;
        }

        public void SetElements(List<UIWidget> widgets)
        {
            elements_ = widgets;
            int count = elements_.Count;
            // The low bit of the count is the odd test, so with 5 widgets haveOddElement_ is true
            // and widget 0 is the one moved into oddWidget.
            haveOddElement_ = (count & 1) == 1;
            for (int i = 0; i < count; i++)
            {
                var widget = elements_[i];
                widget.alpha = 0;
                widget.transform.SetParent(hierarchy_.grid.transform);
                if (haveOddElement_ && i == 0)
                {
                    widget.transform.SetParent(hierarchy_.oddWidget.transform);
                    widget.SetAnchor(hierarchy_.oddWidget.gameObject, 0f, 0, 0f, 0, 1f, 0, 1f, 0);
                }
            }

            // With an odd count the grid moves down by half the vertical spacing; with the default
            // spacing of 30 that is -15.
            hierarchy_.grid.transform.localPosition = new Vector3(0, !haveOddElement_ ? 0 : (-hierarchy_.grid.spacing.y / 2), 0);

            // Clearing the low bit drops the odd element before halving, so 4 and 5 widgets both
            // give 2 lines.
            int lines = (count & ~1) / 2;
            // Bottom, left and right are pinned to the root and the top is the bottom plus the
            // computed height. With 2 lines and the defaults, that height is 2*95 + 1*30 = 220.
            hierarchy_.gridWidget.SetAnchor(hierarchy_.gameObject, 0f, 0, 0f, 0, 1f, 0, 0, CalculateHeight(lines));
            hierarchy_.grid.enabled = true;
            // repositionNow asks the grid to lay out its children again on its next update.
            hierarchy_.grid.repositionNow = true;
        }

        private void TwinFadeIn(UIWidget widget, float time)
        {
        }

        private int CalculateHeight(int lines)
        {
            // With 0 lines, which is the case for an empty or one-element list, the result is
            // negative: 0*95 - 30 gives -30 with the defaults.
            return Mathf.CeilToInt(lines * hierarchy_.grid.cellHeight + (lines - 1) * hierarchy_.grid.spacing.y);
        }

        public void Dispose()
        {
            disposed_ = true;
            // Unity destroys the object at the end of the frame, not at once, while disposed_
            // takes effect immediately.
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
        }
    }
}
