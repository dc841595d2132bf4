/*
 * Login scene component that shows the host selector parts, a GameObject assigned in the
 * Inspector, whenever ActivateHostSelector is called.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;

public class LoginSceneScript : MonoBehaviour {

    /// <summary>
    /// ホスト選択パーツ
    /// </summary>
    [SerializeField] private GameObject hostSelectorParts;

    /// <summary>
    /// ホスト選択ウインドウを有効にする
    /// </summary>
    public void ActivateHostSelector()
    {
        hostSelectorParts.SetActive(true);
    }
}
