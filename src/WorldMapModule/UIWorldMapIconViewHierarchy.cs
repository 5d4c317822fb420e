/*
 * Map icon view with a button and texture, which keeps the texture's collider sized to the texture
 * currently shown.
 */
using UnityEngine;

namespace WorldMapModule
{
	public class UIWorldMapIconViewHierarchy : UIWorldMapTitleViewHierarchy
	{
		public UIButton button;
		public UITexture sprite;

		private Texture lastTexture_;

		public void LateUpdate()
		{
			// Resizes only when auto-resize is enabled and the texture differs from the one last
			// sized for.
			if (!sprite.autoResizeBoxCollider || lastTexture_ == sprite.mainTexture) 
				return;
				
			lastTexture_ = sprite.mainTexture;
			sprite.ResizeCollider();
		}
	}
}
