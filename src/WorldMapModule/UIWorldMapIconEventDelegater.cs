/*
 * Forwards press and drag messages from a map icon to the nearest PanelMoveComponent in its
 * parents, so touches that land on icons still move the map.
 */
using UnityEngine;
using WorldMapModule;

namespace WorldMapModule
{
	public class UIWorldMapIconEventDelegater : MonoBehaviour
	{
		private PanelMoveComponent panelMoveComponent_;

		private void Start()
		{
			// Found once at Start; the icon must sit under a PanelMoveComponent.
			panelMoveComponent_ = NGUITools.FindInParents<PanelMoveComponent>(gameObject);
		}

		private void OnPress(bool pressed)
		{
			// Uses InvokePress, so these presses do not raise the panel's Pressed event.
			panelMoveComponent_.InvokePress(pressed);
		}

		private void OnDrag(Vector2 delta)
		{
			panelMoveComponent_.OnDrag(delta);
		}
	}
}
