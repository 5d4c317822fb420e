/*
 * Keeps an icon widget, and an arrow widget, on the world map pointing at a map position. When
 * that position is off screen, the icon is pulled back to the screen edge and the arrow is turned
 * toward the target. The constructor builds both widgets under the map's global texture and starts
 * hidden. SwitchVisible subscribes Update to LateUpdate while visible. Each frame Update reads the
 * anchor icon's coordinates (if SetAnchorLocation was called) or the last UpdatePosition value.
 * The map's Scaled event re-applies the inverted panel scale and re-runs Update, so the widgets
 * keep a constant on-screen size while zooming.
 */
using System;
using UnityEngine;
using WorldMapModule;
using SolleTo.Infrastructure;

namespace RelocationModule
{
    public class WorldMapNavigatorPointer : IDisposable
    {
        public WorldMapNavigatorPointer(WorldMapController worldMapController, string prefabHolderName, string iconWidgetPrefabName, bool hideIfTutorialElementNear = false)
        {
            worldMapController_ = worldMapController;
            // Subscribed here and removed in Dispose; without the unsubscribe the map would keep
            // calling into a disposed pointer.
            worldMapController.WorldMap.Hierarhy.globalPanelMoveComponent.Scaled += MapScaledHandler;              
            hideIfTutorialElementNear_ = hideIfTutorialElementNear;
            NguiTools.PrefabsManagerNGUI prefabsManager;
            Shared.Get(out prefabsManager, Contexts.WorldMap);
            Shared.Get(out unityEvent_, Contexts.WorldMap);
            prefabsManager.Load(prefabHolderName);            
            IconWidget = prefabsManager.InstantiateNGUIIn<UIWidget>(iconWidgetPrefabName, worldMapController.WorldMapGlobalTextureTransform.gameObject);
            prefabsManager.Load(PrefabHolders.WorldMapModule);
            arrowWidget_ = prefabsManager.InstantiateNGUIIn<UIWidget>(PrefabNamesNgui.WorldMapIconArrowWidget,
                worldMapController.WorldMapGlobalTextureTransform.gameObject);
            // The scale must be corrected before CalcArrowWorldSize, because that measurement goes
            // through the icon's transform and so depends on its scale.
            CorrectLocalScale();
            CalcArrowWorldSize();
            SwitchVisible(false);
        }

        public UIWidget IconWidget { get; private set; }

        public void UpdatePosition(Vector2 transformPos)
        {
            anchoredPosition_ = transformPos;
            // Re-applying the current visibility runs Update at once when visible, so the new
            // position shows in the same frame rather than the next LateUpdate.
            SwitchVisible(Visible);
        }

        public void SwitchVisible(bool visible)
        {
            Visible = visible;
            IconWidget.gameObject.SetActive(visible);
            if (visible)
            {
                Update();
                // The flag keeps LateUpdate from getting a second subscription when
                // SwitchVisible(true) is called repeatedly, for example by every UpdatePosition
                // call.
                if (!subscribedForUpdate_)
                {
                    unityEvent_.Subscribe(UnityEventType.LateUpdate, Update);
                    subscribedForUpdate_ = true;
                }
            }
            else
            {
                arrowWidget_.gameObject.SetActive(false);
                if (subscribedForUpdate_)
                {
                    unityEvent_.Unsubscribe(UnityEventType.LateUpdate, Update);
                    subscribedForUpdate_ = false;
                }
            }
        }

        public void Dispose()
        {
            SwitchVisible(false);
            worldMapController_.WorldMap.Hierarhy.globalPanelMoveComponent.Scaled -= MapScaledHandler;
            UnityEngine.Object.Destroy(IconWidget.gameObject);
        }

        private void MapScaledHandler()
        {
            CorrectLocalScale();
            Update();
        }

        private void CorrectLocalScale()
        {
            arrowWidget_.transform.localScale = worldMapController_.WorldMap.Hierarhy.globalPanelMoveComponent.InvertedScale;
            IconWidget.transform.localScale = worldMapController_.WorldMap.Hierarhy.globalPanelMoveComponent.InvertedScale;
        }

        private void CalcArrowWorldSize()
        {
            // Measures the arrow's local size through the icon's transform and keeps only the x
            // component, in world units, as the arrow's length.
            var localSize = (Vector3)arrowWidget_.localSize;
            var globalSize = IconWidget.transform.TransformVector(localSize);
            arrowWidgetSize_ = globalSize.x;
        }

        private void Update()
        {
            if (!Visible)
            {
                return;
            }
            if (anchorMapIconId_.HasValue)
            {
                var coord = worldMapController_.GetIconPointerAnchorCoordinatesOnMap(anchorMapIconId_.Value);
                if (coord.HasValue)
                {
                    anchoredPosition_ = coord.Value;
                }
            }
            // Moves the icon only when it is more than about 0.707 units away (squared distance
            // 0.5), which avoids rewriting localPosition for tiny differences.
            if ((anchoredPosition_ - IconWidget.transform.localPosition).sqrMagnitude > 0.5f)
            {
                IconWidget.transform.localPosition = anchoredPosition_;
            }
            CalcArrowWorldSize();
            // NGUI returns the camera's world corners with [0] as bottom-left and [2] as
            // top-right; a test against these decides whether the icon's centre is off screen.
            var cam = NGUITools.GetWorldCorners(arrowWidget_.anchorCamera);
            var corners = IconWidget.worldCorners;
            var center = (corners[0] + corners[2]) / 2f;
            var centerPosDiff = IconWidget.transform.position - center;
            var radius = (corners[2] - corners[0]) / 2f;
            var arrowPosition = IconWidget.transform.position;
            var arrowPointPosition = IconWidget.transform.position;
            var arrow = false;
            // Each side that the centre has crossed clamps arrowPosition to that edge. Past a
            // corner, two clamps apply and the arrow sits in the corner. Only the top edge also
            // shifts the point being aimed at, by the icon's half-height.
            if (center.y < cam[0].y)
            {
                arrowPosition.y = cam[0].y;
                arrow = true;
            }
            if (center.x < cam[0].x)
            {
                arrowPosition.x = cam[0].x;
                arrow = true;
            }
            if (center.y > cam[2].y)
            {
                arrow = true;
                arrowPosition.y = cam[2].y;
                arrowPointPosition.y += radius.y;
            }
            if (center.x > cam[2].x)
            {
                arrow = true;
                arrowPosition.x = cam[2].x;
            }
            if (arrow)
            {
                arrowWidget_.transform.position = arrowPosition;
                // The angle is measured from the (1,1) diagonal. Example: a target straight above
                // gives a direction of 90°, so angle = 45. The icon offset then uses 45 + 45 + 180
                // = 270°, which is (0, -1) times (arrow length + icon half-width), so the icon
                // sits just below the arrow, inside the screen.
                var angle = Vector3.SignedAngle(new Vector3(1f, 1f), arrowPointPosition - arrowPosition, Vector3.forward);
                arrowWidget_.transform.rotation = Quaternion.Euler(0, 0, angle);
                var pos = new Vector3((arrowWidgetSize_ + radius.x) * Mathf.Cos((angle + 45f + 180f) * Mathf.Deg2Rad), (arrowWidgetSize_ + radius.x) * Mathf.Sin((angle + 45f + 180f) * Mathf.Deg2Rad), 0f);
                // Adding centerPosDiff turns the computed centre position back into a transform
                // position, because the icon's pivot need not be at its centre.
                IconWidget.transform.position = arrowPosition + centerPosDiff + pos;

                // Even when the target is off screen, both widgets are hidden while a tutorial
                // element is near the icon's new position, if the constructor enabled that option.
                if (hideIfTutorialElementNear_ && worldMapController_.WorldMap.HasTutorialElementNear(IconWidget.transform.position))
                {
                    IconWidget.gameObject.SetActive(false);
                    arrowWidget_.gameObject.SetActive(false);
                }
                else
                {
                    IconWidget.gameObject.SetActive(true);
                    arrowWidget_.gameObject.SetActive(true);
                }
            }
            else
            {
                if (hideIfTutorialElementNear_ && worldMapController_.WorldMap.HasTutorialElementNear(IconWidget.transform.position))
                {
                    IconWidget.gameObject.SetActive(false);
                }
                else
                {
                    IconWidget.gameObject.SetActive(true);
                }
                arrowWidget_.gameObject.SetActive(false);
            }
        }

        public void SetAnchorLocation(int mapIconId)
        {
            // Once set, every Update replaces anchoredPosition_ with the icon's map coordinates.
            // When no coordinates are returned, the last position is kept.
            anchorMapIconId_ = mapIconId;
        }

        private UIWidget arrowWidget_;
        private UnityEvent unityEvent_;
        /// <summary>
        /// Target position in the map texture's local space. It is written by UpdatePosition or,
        /// when an anchor icon is set, by Update.
        /// </summary>
        private Vector3 anchoredPosition_;
        /// <summary>
        /// Arrow length in world units, used as part of the distance between the arrow and the icon
        /// in Update.
        /// </summary>
        private float arrowWidgetSize_;
        private WorldMapController worldMapController_;
        private int? anchorMapIconId_;
        private bool subscribedForUpdate_;
        private readonly bool hideIfTutorialElementNear_;

        private bool Visible { get; set; }
    }
}
