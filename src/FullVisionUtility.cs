/*
 * Static helpers that adapt cameras and canvases to screens taller than the 750x1334 design size.
 * Screen sizes and ratios are captured once, when the class initialises, so later resolution
 * changes are not reflected in them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullVisionUtility  {

    public  static float DevelopWidth = 750f;
    public static float DevelopHeigh= 1334f;
    public static float DevelopRate = DevelopHeigh / DevelopWidth;

    public static int curScreenHeight = Screen.height;
    public static int curScreenWidth = Screen.width;
    public static float ScreenRate = (float)Screen.height / Screen.width;

    /// <summary>
    /// This is the fraction of screen height that keeps the design aspect. For a 1080x2340 screen,
    /// 750/1080*2340 = 1625 and 1334/1625 ≈ 0.821, so FitCamera's rect starts at y ≈ 0.090 and is
    /// centred.
    /// </summary>
    public static float cameraRectHeightRate = DevelopHeigh / (DevelopWidth / Screen.width * Screen.height);
    public static float cameraRectWidthRate = DevelopWidth / (DevelopHeigh / Screen.height * Screen.width);

    public static void FitCamera(Camera camera)
    {
        // Only screens with a height/width ratio above 1.9 are adjusted; the design ratio is about
        // 1.78.
        if (ScreenRate > 1.9)
        {
            camera.rect = new Rect(0, (1 - cameraRectHeightRate) / 2, 1, cameraRectHeightRate);
        }
        else
        {
            camera.rect = new Rect(0, 0, 1, 1);
        }
    }

    public static void unFitCamera(Camera camera)
    {
        camera.rect = new Rect(0, 0, 1,1);
    }
   
    public static void FitCanvas(CanvasScaler scaler)
    {
        // Tall screens match the canvas by width (0), all others by height (1).
        if (ScreenRate > 1.9)
        {
            scaler.matchWidthOrHeight = 0f;
        }
        else
        {
            scaler.matchWidthOrHeight = 1f;
        }
    }
}
