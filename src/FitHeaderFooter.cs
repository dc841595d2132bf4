using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全面屏手机で、ヘッダー・フッターの外側の余白を埋める帯
/// The bands show only on screens taller than the design rate, and only while the scene asks for
/// them (ControlFit(false)).
/// </summary>
public class FitHeaderFooter : MonoBehaviour {
    [SerializeField] private GameObject header;
    [SerializeField] private GameObject footer;

    private static bool hide = true;
    private static readonly List<FitHeaderFooter> fits = new List<FitHeaderFooter>();

    private void Awake()
    {
        fits.Add(this);
        Apply();
    }

    private void OnDestroy()
    {
        fits.Remove(this);
    }

    /// <summary>
    /// Hides (true) or shows (false) the bands of every FitHeaderFooter.
    /// </summary>
    public static void ControlFit(bool isHide)
    {
        hide = isHide;
        fits.ForEach(fit => fit.Apply());
    }

    public static bool isHide()
    {
        return hide;
    }

    private void Apply()
    {
        bool show = !hide && FullVisionUtility.ScreenRate > 1.9;
        if (header != null) header.SetActive(show);
        if (footer != null) footer.SetActive(show);
    }
}
