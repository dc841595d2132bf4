/*
 * Applies FullVisionUtility's tall-screen camera rect when the camera wakes, and keeps a static
 * reference to the camera on a GameObject named PopupUICamera. fit and unfit reapply or clear the
 * adjustment later.
 */
using UnityEngine;
/// <summary>
/// 非标准分辨率的屏幕，用于适配相机位置
/// </summary>
[RequireComponent(typeof(Camera))]
public class FitCamera : MonoBehaviour {
    public static FitCamera curPopUPCamera;
    private void Awake()
    {
        fit();
        if (gameObject.name == "PopupUICamera")
        {
            curPopUPCamera = this;
        }
    }
    /// <summary>
    /// 适配方法
    /// </summary>
    public void fit()
    {
        FullVisionUtility.FitCamera(GetComponent<Camera>());
    }

    public void unfit()
    {
        FullVisionUtility.unFitCamera(GetComponent<Camera>());
    }

}
