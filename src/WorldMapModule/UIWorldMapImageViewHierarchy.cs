/*
 * References for a map image: its container and texture.
 */
using UnityEngine;
using WorldMapModule;

namespace WorldMapModule
{
	public class UIWorldMapImageViewHierarchy : MonoBehaviour
	{
		public UIWidget container;
		public UITexture sprite;
	}
}
