/*
 * Inspector-assigned references for the world map window: panels, the global map view with its pan
 * component and scroll view, the close button, hint anchor, map view pool and change-location
 * buttons.
 */
using UnityEngine;

namespace WorldMapModule
{
	public class UIWorldMapWindowHierarhy : MonoBehaviour
	{
		public UIPanel panel;

		public UIPanel controlsPanel;
		public UIPanel globalPanel;

		public UIWidget widget;

		public UISprite background;
		
		public UIMapHierarchy globalMapView;
		public PanelMoveComponent globalPanelMoveComponent;
		public UIScrollViewExtended globalScrollView;

		public UIButton closeButton;

		public GameObject globalPointHintAnchor;
		
		public Transform mapHierarchyPool;

		public UIWorldMapChangeLocationButtonsHierarchy ChangeLocationButtonsHierarchy;
	}
}
