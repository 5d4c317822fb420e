// Stand-in for UnityEngine's SystemInfo: answers from the machine the host runs on.
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int processorCount => Environment.ProcessorCount;

        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.OpenGLCore;

        /// <summary>A hash of the machine's name, the same on every run on one machine.</summary>
        public static string deviceUniqueIdentifier => Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        OpenGLES2 = 8,
        OpenGLES3 = 11,
        Metal = 16,
        OpenGLCore = 17,
        Vulkan = 21
    }
}
