/*
 * Captures the screen as PNG bytes in a shared static field: the coroutine waits for the end of
 * the frame, reads the full screen into a temporary RGB24 texture, encodes it and destroys the
 * texture.
 */
namespace SRDebugger.Internal
{
    using UnityEngine;
    using System.Collections;
 
    public class BugReportScreenshotUtil
    {
        public static byte[] ScreenshotData;

        public static IEnumerator ScreenshotCaptureCo()
        {
            if (ScreenshotData != null)
            {
                // An earlier capture is overwritten, with only a warning.
                Debug.LogWarning("[SRDebugger] Warning, overriding existing screenshot data.");
            }

            yield return new WaitForEndOfFrame();

            // Create a texture the size of the screen, RGB24 format
            Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

			tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();

            ScreenshotData = tex.EncodeToPNG();

            Object.Destroy(tex);
        }
    }
}
