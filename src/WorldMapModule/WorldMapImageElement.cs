/*
 * Draws a non-interactive map image taken from the icon content tables, shown only once the map
 * panel's scale reaches the type's view zoom. CreateGraphics spawns a pooled widget, places it,
 * optionally sizes it from the entry, and loads its texture. UpdateGraphics applies the colour,
 * the depth set through SetDepth, and the zoom-dependent scale. RecycleWidgets releases the shared
 * texture before handing the widget back.
 */
using SolleTo.Infrastructure.FileSystem;
using UnityEngine;

namespace WorldMapModule
{
    public class WorldMapImageElement : WorldMapElement
    {
        public WorldMapImageElement(WorldMapElementsController elementsController, WorldMapObjectsEntries entry) : base(elementsController, entry)
        {
            WorldMapIconTypesEntries type;
            // If either lookup fails, the image appears at any zoom, scales with the map and gets
            // no texture, because icon_ is checked before each texture step.
            if (WorldMapContentMap.WorldMapIcons.TryGetValue(Entry.IconId, out icon_) && WorldMapContentMap.WorldMapIconTypes.TryGetValue(icon_.TypeId, out type))
            {
                iconShowZoom_ = type.ViewZoom;
                unscalable_ = !(type.ZoomWithMap == ZoomWithMap.With);
            }
        }

        public void SetDepth(int depth)
        {
            // Only stored here. It reaches the sprite the next time UpdateGraphics runs, and only
            // when an icon entry was found.
            depth_ = depth;
        }

        protected override bool IsGraphicsVisible
        {
            get
            {
                return Visible && elementsController_.MapPanelScale.x >= iconShowZoom_;
            }
        }

        protected override UIWidget[] CreateGraphics()
        {
            var uiImage = elementsController_.WorldMapServices.GraphicsPool.Spawn(PrefabNamesNgui.WorldMapImage);
            uiImage.transform.SetParent(elementsController_.MapPanelTransform, true);
            iconViewHierarchy_ = uiImage.GetComponent<UIWorldMapImageViewHierarchy>();
            iconViewHierarchy_.gameObject.name = string.Format("WorldMapImage [{0}]{1}", Entry.Id, Entry.Title);
            // Pooled widgets are kept inactive, so the spawned instance must be activated.
            iconViewHierarchy_.gameObject.SetActive(true);
            iconViewHierarchy_.transform.localPosition = WorldMapUtils.ConvertToMapObjectLocalPosition(Entry.PositionVector, elementsController_.Location);

            if (icon_ != null)
            {
                currentTextureAssignAllower_ = new NguiTools.TextureAssignAllower { allowAssign = true };
                // With a size, the container takes SizeW × SizeH and the sprite is anchored to it,
                // so it stretches to that box. Without a size, the anchors are removed so that a
                // reused widget keeps no stretch from an earlier sized use.
                if (Entry.HasSize())
                {
                    iconViewHierarchy_.container.width = Entry.SizeW;
                    iconViewHierarchy_.container.height = Entry.SizeH;
                    iconViewHierarchy_.sprite.SetAnchor(iconViewHierarchy_.container.gameObject);
                    iconViewHierarchy_.sprite.ResetAndUpdateAnchors();
                }
                else
                {
                    iconViewHierarchy_.sprite.SetAnchor((Transform)null);
                    iconViewHierarchy_.sprite.ResetAndUpdateAnchors();
                }
                defaultColor_ = string.IsNullOrEmpty(icon_.IconColor) ? Color.white : ColorUtils.HexToColor(icon_.IconColor);
                iconFileHolder_ = elementsController_.WorldMapServices.NguiFileManager.SetUiTexture(iconViewHierarchy_.sprite, icon_.GetFullIconPath(),
                    null, true, 1f, false, currentTextureAssignAllower_, true, false);
                // The file holder can be shared. This increment is matched by the decrement in
                // RecycleWidgets, which unloads the file only at a count of 0.
                ++iconFileHolder_.LinksCounter;
            }
            UpdateGraphics();
            return new[] { uiImage };
        }

        protected override void UpdateGraphics()
        {
            if (icon_ != null)
            {
                iconViewHierarchy_.sprite.color = defaultColor_;
                iconViewHierarchy_.sprite.depth = depth_;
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
            // The texture is detached before the holder may be unloaded, so the pooled widget
            // keeps no reference to it.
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
            base.RecycleWidgets();
            iconViewHierarchy_ = null;
        }

        private UIWorldMapImageViewHierarchy iconViewHierarchy_;
        private FileHolder iconFileHolder_;
        private WorldMapIconsEntries icon_;
        private float iconShowZoom_;
        private bool unscalable_;
        private Color defaultColor_;
        private int depth_;
    }
}
