/*
 * Holds two lists of graphics device types and answers, by linear search, whether a given type
 * appears in the build-target list or in the device list.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace CraftyVoxelEngine
{
    public class OpenGlValidator
    {
        /// <summary>
        /// Public, static and not readonly, so callers can change what counts as supported at
        /// runtime.
        /// </summary>
        public static GraphicsDeviceType[] supportedBuildTargets =
        {
            GraphicsDeviceType.OpenGLES2, GraphicsDeviceType.OpenGLES3, GraphicsDeviceType.OpenGLCore
        };

        /// <summary>
        /// Differs from the build-target list: only OpenGLES3 appears in both.
        /// </summary>
        public static GraphicsDeviceType[] supportedDevices =
        {
            GraphicsDeviceType.OpenGLES3, GraphicsDeviceType.Metal, GraphicsDeviceType.Vulkan
        };

        public static bool CheciIfBuildTargetSupported(GraphicsDeviceType type)
        {
            foreach (var supported in supportedBuildTargets)
            {
                if (type == supported) return true;
            }
            return false;
        }

        public static bool CheciIfDeviceSupported(GraphicsDeviceType type)
        {
            foreach (var supported in supportedDevices)
            {
                if (type == supported) return true;
            }

            return false;
        }
    }
}
