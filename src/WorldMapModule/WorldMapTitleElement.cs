/*
 * Shows a map title as a text label built from a pooled widget. CreateGraphics spawns the widget,
 * puts it under the map panel at the entry's position, and calls DrawTitle. DrawTitle sets the
 * text, size and outline, then calls UpdateGraphics, which picks the color from whether the
 * element is opened. RecycleWidgets drops the label reference, so drawing needs a fresh
 * CreateGraphics first.
 */
using UnityEngine;

namespace WorldMapModule
{
    public class WorldMapTitleElement : WorldMapElement
    {
        //link to UI
        protected UIWorldMapTitleViewHierarchy titleViewHierarchy_;

        public WorldMapTitleElement (WorldMapElementsController elementsController, WorldMapObjectsEntries entry) :
            base (elementsController, entry)
        {
        }

#region Override

        protected override bool IsGraphicsVisible {
            get {
                // A closed spawn point hides the title only when its entry's HideIfClosed is
                // nonzero; with no spawn point model, Visible alone decides.
                return Visible && (spawnPointModel_ == null || spawnPointModel_.Opened || spawnPointModel_.Entry.HideIfClosed == 0);
            }
        }

        protected override UIWidget[] CreateGraphics ()
        {
            var graphicsWidget = elementsController_.WorldMapServices.GraphicsPool.Spawn (PrefabNamesNgui.WorldMapTitle);
            graphicsWidget.transform.SetParent (elementsController_.MapPanelTransform, true);
            titleViewHierarchy_ = graphicsWidget.GetComponent<UIWorldMapTitleViewHierarchy> ();

            titleViewHierarchy_.gameObject.name = string.Format ("WorldMapTitle [{0}]{1}", Entry.Id, Entry.Title);
            titleViewHierarchy_.gameObject.SetActive (true);
            // This local position replaces whatever position the parenting kept.
            titleViewHierarchy_.transform.localPosition = WorldMapUtils.ConvertToMapObjectLocalPosition (Entry.PositionVector, elementsController_.Location);

            DrawTitle();

            return new UIWidget[] { graphicsWidget };
        }

        protected override void RecycleWidgets ()
        {
            base.RecycleWidgets ();

            // DrawTitle and UpdateGraphics dereference this field, so they must not run until
            // graphics are created again.
            titleViewHierarchy_ = null;
        }

        protected void DrawTitle()
        {
            titleViewHierarchy_.label.text = Entry.Title;

            // A TextSize of 0 or less keeps the prefab's font size; 20 at scale 1.5 gives 30.
            if (Entry.TextSize > 0)
            {
                titleViewHierarchy_.label.fontSize = Mathf.RoundToInt(Entry.TextSize * elementsController_.Scale);
            }

            titleViewHierarchy_.label.effectStyle = Entry.Outline == 1 ? UILabel.Effect.Outline : UILabel.Effect.None;

            UpdateGraphics();
        }

        //override current states for strings
        protected override void UpdateGraphics()
        {
            //color
            if (Opened)
            {
                // Opened titles use the entry's hex color, or yellow when none is set.
                if (!string.IsNullOrEmpty(Entry.TextColor))
                {
                    titleViewHierarchy_.label.color = ColorUtils.HexToColor(Entry.TextColor);
                }
                else
                {
                    titleViewHierarchy_.label.color = ColorUtils.HexToColor(GuiElementsModule.ColorScheme.YELLOW);
                }
            }
            else
            {
                titleViewHierarchy_.label.color = ColorUtils.HexToColor(GuiElementsModule.ColorScheme.GRAY);
            }
        }

#endregion
    }
}
