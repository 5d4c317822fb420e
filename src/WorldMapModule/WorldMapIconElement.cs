/*
 * Draws a clickable map icon with a title, taking its look from the icon and icon-type content
 * tables. CreateGraphics spawns a pooled widget, places it, loads its texture, draws the title and
 * wires the click to the Clicked event. UpdateGraphics recolours the icon (grey when not opened)
 * and sets its scale from the type's zoom rule. RecycleWidgets releases the click handler and the
 * shared texture, then hands the widget back. The anchor properties give positions for tooltips
 * and hints, measured from the live label when graphics exist. Without graphics they fall back to
 * the entry's map position.
 */
using System;
using SolleTo.Infrastructure.FileSystem;
using HudSystem;
using UnityEngine;
using SolleTo.Infrastructure;

namespace WorldMapModule
{
    public class WorldMapIconElement : WorldMapTitleElement
    {
        public WorldMapIconElement(WorldMapElementsController elementsController, WorldMapObjectsEntries entry) : base(elementsController, entry)
        {
            WorldMapIconTypesEntries type;
            // If either lookup fails, iconShowZoom_ stays 0 and unscalable_ stays false, so the
            // icon is shown at any zoom and scales with the map.
            if (WorldMapContentMap.WorldMapIcons.TryGetValue(Entry.IconId, out icon_) && WorldMapContentMap.WorldMapIconTypes.TryGetValue(icon_.TypeId, out type))
            {
                iconShowZoom_ = type.ViewZoom;
                unscalable_ = !(type.ZoomWithMap == ZoomWithMap.With);
            }
            // An element whose spawn point has no model starts closed, so its icon is drawn in the
            // grey colour; one with no spawn point stays opened, as its element made it.
            if (spawnPointModel_ == null && Entry.MapSpawnPointId > 0)
            {
                Opened = false;
            }
        }

        public event Action<WorldMapObjectsEntries> Clicked;

        protected override bool IsGraphicsVisible
        {
            get
            {
                // All three conditions must hold. Example: a type with ViewZoom 1.5 and a panel
                // scale of 1.2 hides the icon, even when it is opened.
                return Visible && (spawnPointModel_ == null || spawnPointModel_.Opened || spawnPointModel_.Entry.HideIfClosed == HideIfClosed.DoNotHide) && elementsController_.MapPanelScale.x >= iconShowZoom_;
            }
        }

        public Vector2 TooltipAnchorPos
        {
            get
            {
                if (iconViewHierarchy_ != null)
                {
                    // The label position is lifted by half the label's height, moved into world
                    // space through the icon's transform, and then into the icon's parent space.
                    // The result is cached for use after the graphics are recycled.
                    var localPos = (Vector2)iconViewHierarchy_.label.transform.localPosition;
                    localPos.y += iconViewHierarchy_.label.localSize.y / 2f;
                    var posInWorld = iconViewHierarchy_.transform.TransformPoint(localPos);
                    localPos = iconViewHierarchy_.transform.parent.InverseTransformPoint(posInWorld);
                    cachedTooltipAnchorPos_ = localPos;
                    return localPos;
                }
                // Without graphics, the last measured anchor is kept. If there is none, the
                // entry's own map position is computed once and cached.
                if ((cachedTooltipAnchorPos_ == null))
                {
                    cachedTooltipAnchorPos_ = WorldMapUtils.ConvertToMapObjectLocalPosition(Entry.PositionVector, elementsController_.Location);
                }
                return cachedTooltipAnchorPos_ ?? Vector2.zero;
            }
        }

        public Vector2 IconCenterPos
        {
            get
            {
                if (iconViewHierarchy_ != null)
                {
                    // No caching here: without graphics the entry position is recomputed on every
                    // read.
                    return iconViewHierarchy_.transform.localPosition;
                }
                return WorldMapUtils.ConvertToMapObjectLocalPosition(Entry.PositionVector, elementsController_.Location);
            }
        }

        public Vector2 HintAnchorPos
        {
            get
            {
                if (iconViewHierarchy_ != null)
                {
                    var corners = iconViewHierarchy_.label.worldCorners;
                    // Unlike the tooltip anchor, the hint anchor is raised by the label's full
                    // world height and is expressed in the map panel's space.
                    var offset = corners[2].y - corners[0].y;
                    var center = iconViewHierarchy_.label.worldCenter;
                    center.y += offset;
                    center = elementsController_.MapPanelTransform.InverseTransformPoint(center);
                    cachedHintAnchorPos_ = center;
                    return center;
                }
                if (cachedHintAnchorPos_ == null)
                {
                    cachedHintAnchorPos_ = WorldMapUtils.ConvertToMapObjectLocalPosition(Entry.PositionVector, elementsController_.Location);
                }
                return cachedHintAnchorPos_ ?? Vector2.zero;
            }
        }

        protected override UIWidget[] CreateGraphics()
        {
            var uiButton = elementsController_.WorldMapServices.GraphicsPool.Spawn(PrefabNamesNgui.WorldMapIcon);
            // Passing true keeps the world position on reparenting; localPosition is then set
            // explicitly below.
            uiButton.transform.SetParent(elementsController_.MapPanelTransform, true);
            iconViewHierarchy_ = uiButton.GetComponent<UIWorldMapIconViewHierarchy>();
            iconViewHierarchy_.gameObject.name = string.Format("WorldMapIcon [{0}]{1}", Entry.Id, Entry.Title);
            // Pooled widgets are kept inactive, so the spawned instance must be activated.
            iconViewHierarchy_.gameObject.SetActive(true);
            iconViewHierarchy_.transform.localPosition = WorldMapUtils.ConvertToMapObjectLocalPosition(Entry.PositionVector, elementsController_.Location);
            var labelPos = iconViewHierarchy_.label.transform.localPosition;
            labelPos.x = Entry.TitleOffsetVector.x;
            iconViewHierarchy_.label.transform.localPosition = labelPos;
            // Only the x of the title offset moves the label. The y becomes the label's bottom
            // anchor, rounded to whole pixels.
            iconViewHierarchy_.label.bottomAnchor.absolute = Mathf.RoundToInt(Entry.TitleOffsetVector.y);
            iconViewHierarchy_.sprite.transform.localPosition = Entry.IconOffsetVector;
            // The base class draws the title into titleViewHierarchy_, so it must point at this
            // widget before DrawTitle runs.
            titleViewHierarchy_ = iconViewHierarchy_;
            DrawTitle();
            if (icon_ != null)
            {
                currentTextureAssignAllower_ = new NguiTools.TextureAssignAllower { allowAssign = true };
                defaultColor_ = String.IsNullOrEmpty(icon_.IconColor) ? Color.white : ColorUtils.HexToColor(icon_.IconColor);
                iconFileHolder_ = elementsController_.WorldMapServices.NguiFileManager.SetUiTexture(iconViewHierarchy_.sprite, icon_.GetFullIconPath(),
                    null, true, 1f, false, currentTextureAssignAllower_, true, false);
                // The file holder can be shared. The counter increment is matched by the decrement
                // in RecycleWidgets, which unloads the file only when the count returns to 0.
                ++iconFileHolder_.LinksCounter;
                iconViewHierarchy_.sprite.transform.localScale = new Vector3(elementsController_.Scale, elementsController_.Scale, 1f);
            }
            ButtonSet.Up(iconViewHierarchy_.button, () => { IconClickedHandler(Entry); }, ButtonSetGroup.Hud);
            UpdateGraphics();
            return new[] { uiButton };
        }

        protected override void UpdateGraphics()
        {
            base.UpdateGraphics();
            if (icon_ != null)
            {
                // The pressed colour is 0.8 of each RGB channel with alpha unchanged. Example:
                // white (1, 1, 1, 1) gives (0.8, 0.8, 0.8, 1).
                var color = Opened ? defaultColor_ : ColorUtils.HexToColor(GuiElementsModule.ColorScheme.GRAY);
                iconViewHierarchy_.sprite.color = color;
                iconViewHierarchy_.button.defaultColor = color;
                var pressedColor = new Color(PRESSED_COLOR_RATIO * color.r, PRESSED_COLOR_RATIO * color.g, PRESSED_COLOR_RATIO * color.b, color.a);
                iconViewHierarchy_.button.pressed = pressedColor;
            }
            if (unscalable_)
            {
                // Unscalable types take the panel's inverted scale, which holds them at a fixed
                // on-screen size while the map zooms.
                iconViewHierarchy_.transform.localScale = elementsController_.MapPanelInvertedScale;
            }
            else
            {
                iconViewHierarchy_.transform.localScale = Vector3.one;
            }
        }

        protected override void RecycleWidgets()
        {
            // Clearing the click handlers stops a reused pooled button from still raising this
            // element's Clicked event.
            iconViewHierarchy_.button.onClick.Clear();
            iconViewHierarchy_.sprite.mainTexture = null;
            if (iconFileHolder_ != null)
            {
                --iconFileHolder_.LinksCounter;
                if (iconFileHolder_.LinksCounter == 0)
                {
                    elementsController_.WorldMapServices.NguiFileManager.UnloadSafe(iconFileHolder_);
                }
                iconFileHolder_ = null;
            }
            // The hierarchy is cleared only after the base recycle. After this, UpdateGraphics and
            // the graphics branches of the anchor properties must not run until CreateGraphics is
            // called again.
            base.RecycleWidgets();
            iconViewHierarchy_ = null;
        }

        private void IconClickedHandler(WorldMapObjectsEntries entry)
        {
            Clicked.SafeInvoke(entry);
        }

        private UIWorldMapIconViewHierarchy iconViewHierarchy_;
        private FileHolder iconFileHolder_;
        private WorldMapIconsEntries icon_;
        private float iconShowZoom_;
        private bool unscalable_;
        private Color defaultColor_;
        private Vector2? cachedTooltipAnchorPos_;
        private Vector2? cachedHintAnchorPos_;
        private const float PRESSED_COLOR_RATIO = 0.8f;
    }
}
