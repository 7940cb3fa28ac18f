// Plain stand-in for the Unity engine: only the members that Quick Portal calls.
using System;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class MonoBehaviour { }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class SystemInfo
    {
        // A dedicated server is started with -nographics and has no graphics device.
        public static GraphicsDeviceType graphicsDeviceType =>
            Array.IndexOf(Environment.GetCommandLineArgs(), "-nographics") >= 0
                ? GraphicsDeviceType.Null : GraphicsDeviceType.Vulkan;
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null, Vulkan }
}
