// Stand-in for Unity's UnityEngine.SystemInfo, DeviceType and UnityEngine.Rendering.GraphicsDeviceType: describes the host as a plain handheld device; the unique id is stable per machine (a hash of its name).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType
    {
        Direct3D9 = 1,
        Direct3D11 = 2,
        PlayStation4 = 13,
        Null = 4,
        OpenGLES2 = 8,
        OpenGLES3 = 11,
        Metal = 16,
        OpenGLCore = 17,
        Direct3D12 = 18,
        Vulkan = 21,
    }
}

namespace UnityEngine
{
    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3,
    }

    public sealed class SystemInfo
    {
        static string s_Id;

        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_Id == null)
                {
                    using (SHA1 sha = SHA1.Create())
                    {
                        byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName ?? "localhost"));
                        StringBuilder sb = new StringBuilder();
                        foreach (byte b in hash) sb.Append(b.ToString("x2"));
                        s_Id = sb.ToString();
                    }
                }
                return s_Id;
            }
        }

        public static string deviceModel { get { return "StandIn Device"; } }
        public static string deviceName { get { return Environment.MachineName ?? "localhost"; } }
        /// <summary>
        /// Fixed at Handheld whatever the host is, where Unity reports the kind of platform
        /// actually running.
        /// </summary>
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static string processorType { get { return "StandIn CPU"; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        /// <summary>
        /// A fixed 4096 MB instead of the host's installed memory, which Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return 4096; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static Rendering.GraphicsDeviceType graphicsDeviceType { get { return Rendering.GraphicsDeviceType.Null; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static int supportedRenderTargetCount { get { return 1; } }
        public static bool supportsVibration { get { return false; } }
        public static int supportsStencil { get { return 1; } }
        public static bool supportsSparseTextures { get { return false; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsImageEffects { get { return true; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supports3DTextures { get { return false; } }

        /// <summary>
        /// Every format is accepted and the argument is ignored, whereas Unity answers by what the
        /// graphics device supports.
        /// </summary>
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return true; }
    }
}
