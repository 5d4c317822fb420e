/*
 * Shows a 3D view inside an NGUI UITexture. On each Update the view's camera is rendered into an
 * offscreen texture, which is then assigned as the UITexture's main texture.
 */
using UnityEngine;
using Log = SolleTo.Infrastructure.Log;
namespace UI3DModule
{
    public class UI3DViewTexture : UI3DView
    {
        UITexture uiTexture_;
        public UI3DViewTexture(GameObject prefabInstance, float scale = 1, bool autoUpdate = true) 
            : base(prefabInstance, scale, autoUpdate)
        {

        }

        public override void SetParent(Transform parent, bool zeroPosition = false, bool ancor = true)
        {
            // Only a parent with a UITexture gets a render target; otherwise uiTexture_ stays null
            // and Update skips rendering.
            uiTexture_ = parent.GetComponent<UITexture>();
            if (uiTexture_ != null)
            {
                hierarchy_.ui3dCamera.targetTexture = new RenderTexture(uiTexture_.width, uiTexture_.height, uiTexture_.depth);
                hierarchy_.ui3dCamera.clearFlags = CameraClearFlags.SolidColor;
                hierarchy_.ui3dCamera.backgroundColor = GuiElementsModule.ColorScheme.BackgroundColor;
            }
            base.SetParent(parent, zeroPosition, ancor);
        }

        protected override void Update()
        {
            if(UICamera.currentCamera == null || hierarchy_ == null || !uiTexture_)
            {
                return;
            }

            // RenderTexture.active is saved and restored so other rendering is not left drawing
            // into this view's texture.
            var recentActive = RenderTexture.active;
            RenderTexture.active = hierarchy_.ui3dCamera.targetTexture;

            hierarchy_.ui3dCamera.Render();
            uiTexture_.mainTexture = RenderTexture.active;
            
            RenderTexture.active = recentActive;
        }
    }
}
