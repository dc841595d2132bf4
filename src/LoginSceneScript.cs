using Aries.Tcp.Config;
using UnityEngine;
using Aries.Tcp.Protocol;
using Alice.Tcp.AmsTcpClient;
using UnityEngine.UI;
using Alice.Tcp.AmsTcpClient.Response;
using DG.Tweening;
using Alice.Framework.Model;
using Alice.Asset.AssetBundle;
using Alice.Tcp.Input.Login;
using UniRx;

/// <summary>
/// Scene component that shows the host selector parts on request. It never hides them again.
/// </summary>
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
