/*
 * When the settings enable it, creates a dedicated camera for the debugger UI under the
 * "SRDebugger" hierarchy node and exposes it through the debug camera service; otherwise Camera
 * stays null.
 */
using SRF.Service;
using UnityEngine;
using CameraClearFlags = UnityEngine.CameraClearFlags;

namespace SRDebugger.Services.Implementation
{
    [Service(typeof(IDebugCameraService))]
    public class DebugCameraServiceImpl : IDebugCameraService
    {
        private Camera _debugCamera;

        public DebugCameraServiceImpl()
        {
            if (Settings.Instance.UseDebugCamera)
            {
                _debugCamera = new GameObject("SRDebugCamera").AddComponent<Camera>();
                // Renders only the debug layer: for DebugLayer 5 the mask is 1 << 5 = 32. Clearing
                // only depth keeps the game's image visible beneath the debug UI.
                _debugCamera.cullingMask = 1 << Settings.Instance.DebugLayer;
                _debugCamera.depth = Settings.Instance.DebugCameraDepth;
                _debugCamera.clearFlags = CameraClearFlags.Depth;

                _debugCamera.transform.SetParent(SRF.Hierarchy.Get("SRDebugger"));
            }
        }

        public Camera Camera { get { return _debugCamera; } }
    }
}
