/*
 * Toggles five SPFX cameras together. Each call sets all of them enabled to the current flag,
 * shows that flag as text and then flips it. The flag starts false, so the first call disables
 * every camera and shows False, and the second call re-enables them.
 */
using SPFX;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.MyPage
{
    public class SPFXCheckButton : MonoBehaviour
    {
        [SerializeField] private SPFXCamera backUICamera;
        [SerializeField] private SPFXCamera backSpriteCamera;
        [SerializeField] private SPFXCamera frontSpriteCamera;
        [SerializeField] private SPFXCamera mainUICamera;
        [SerializeField] private SPFXCamera popupUICamera;

        [SerializeField] private Text sPFXCheckButtonText;

        bool isSPFXCameraView = false;

        public void ShowSPFXChangeView()
        {
            backUICamera.enabled = isSPFXCameraView;
            backSpriteCamera.enabled = isSPFXCameraView;
            frontSpriteCamera.enabled = isSPFXCameraView;
            mainUICamera.enabled = isSPFXCameraView;
            popupUICamera.enabled = isSPFXCameraView;

            sPFXCheckButtonText.text = isSPFXCameraView.ToString();

            isSPFXCameraView = !isSPFXCameraView;
        }
    }
}
