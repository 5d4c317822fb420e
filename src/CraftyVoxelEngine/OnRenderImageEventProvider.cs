/*
 * Passes each OnRenderImage call Unity makes on this component's GameObject to the RenderImage
 * subscribers, with the source and destination textures unchanged.
 */
using System;
using UnityEngine;

namespace CraftyVoxelEngine
{
    public class OnRenderImageEventProvider : MonoBehaviour
    {
        public event Action<RenderTexture, RenderTexture> RenderImage;

        public void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
        {
            RenderImage.SafeInvoke(sourceTexture, destTexture);
        }
    }
}
