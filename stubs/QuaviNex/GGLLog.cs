// Stand-in for the payment SDK's logger QuaviNex GGLLog: debug output is off; d and e write through UnityEngine.Debug.
using UnityEngine;

public static class GGLLog
{
    static bool debugBuild;

    /// <summary>The SDK's debug switch; the stand-in keeps it off.</summary>
    public static void initialize()
    {
        debugBuild = false;
    }

    public static bool isDebugBuild()
    {
        return debugBuild;
    }

    public static void d(string message)
    {
        if (debugBuild)
        {
            Debug.Log("[GGL] " + message);
        }
    }

    public static void e(string message)
    {
        Debug.LogError("[GGL] " + message);
    }
}
