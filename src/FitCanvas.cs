/*
 * Sets the attached CanvasScaler's width/height match through FullVisionUtility once, when the
 * component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 适配全面屏手机的Canvas
/// 以保证全面屏手机上能看到全尺寸的源图片
/// </summary>
[RequireComponent(typeof(CanvasScaler))]
public class FitCanvas :MonoBehaviour {
    private void Awake()
    {
        FullVisionUtility.FitCanvas(GetComponent<CanvasScaler>());
    }
}
