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
        /// <summary>A stable hex id derived from the machine name.</summary>
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }

        public static string deviceModel => "PC";

        public static string deviceName => Environment.MachineName;

        public static string operatingSystem => RuntimeInformation.OSDescription;

        public static int processorCount => Environment.ProcessorCount;

        /// <summary>Megabytes of memory the runtime can use.</summary>
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));

        public static GraphicsDeviceType graphicsDeviceType => GraphicsDeviceType.OpenGLCore;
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
