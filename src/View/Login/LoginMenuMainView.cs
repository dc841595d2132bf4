/*
 * Drives the login menu screen. Start sets the version text. TopPartsAppears places a top part
 * prefab chosen by background type. The support button fades in and out, and each fade step goes
 * through SetSupportColor, which applies only the alpha. Host, UUID and log texts are set through
 * chainable setters.
 */
using Alice.Config;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.Login
{
    public class LoginMenuMainView : MonoBehaviour
    {
        private const string versionStr = "Version.{0}";

        [SerializeField]
        private Text hostText;

        [SerializeField]
        private Text uuidText;

        [SerializeField]
        private Text logText;

        [SerializeField]
        private Text versionText;

        [SerializeField]
        private Transform topPartsContainer;

        private GameObject topParts;
        /// <summary>
        /// Taken from the top part on each TopPartsAppears call so that TopStartDisappears can hide
        /// it.
        /// </summary>
        private Image topStartImage;

        [SerializeField]
        private Button supportButton;
        private Image supportButtonImage;


        /// <summary>
        /// 初期化
        /// </summary>
        private void Start()
        {
            // Cached here; SetSupportColor fetches it again if a fade runs before Start.
            supportButtonImage = supportButton.GetComponent<Image>();

            versionText.text = string.Format(versionStr, Application.version);        
        }

        /// <summary>
        /// TopParts画像の生成
        /// </summary>
        public void TopPartsAppears(int LoginBackgroundType)
        {
            // The top part is built once; later calls reuse it whatever type they pass.
            if (this.topParts == null)
            {
                // Types 1, 2 and 3 each load their own LoginTopParts prefab.
                if (LoginBackgroundType == 1)
                {
                    this.topParts = Instantiate(Resources.Load("Prefab/Alice/Login/LoginTopParts1")) as GameObject;
                }
                else if (LoginBackgroundType == 2)
                {
                    this.topParts = Instantiate(Resources.Load("Prefab/Alice/Login/LoginTopParts2")) as GameObject;
                }
                else if (LoginBackgroundType == 3)
                {
                    this.topParts = Instantiate(Resources.Load("Prefab/Alice/Login/LoginTopParts3")) as GameObject;
                }
                // Passing false keeps the prefab's local layout relative to the container.
                this.topParts.transform.SetParent(topPartsContainer, false);
            }
            this.topStartImage = topParts.GetComponent<LoginTopPartsView>().StartButtonImage;
            this.topParts.SetActive(true);
        }

        /// <summary>
        /// Support画像の生成
        /// </summary>
        public void SupportButtonAppears()
        {
            this.supportButton.gameObject.SetActive(true);
            // Fades from clear to white; only the alpha of each step reaches the button image.
            StartCoroutine(ColorUtil.FadeAction(SetSupportColor, Color.clear, Color.white, 3f, 2f));
        }
        private void SetSupportColor(Color color)
        {
            if (this.supportButtonImage == null)
            {
                this.supportButtonImage = this.supportButton.GetComponent<Image>();
            }

            ColorUtil.SetAlpha(this.supportButtonImage, color.a);
        }

        /// <summary>
        /// Support画像の削除
        /// </summary>
        public void SupportButtonDisappears()
        {
            // The button is disabled before the fade, so it can't be pressed while fading out.
            this.supportButton.enabled = this.supportButton.interactable = false;
            StartCoroutine(ColorUtil.FadeAction(SetSupportColor, Color.white, Color.clear, 0f, 1f));
        }
        /// <summary>
        /// TopParts画像の削除
        /// </summary>
        public void TopStartDisappears()
        {
            if (this.topStartImage != null)
            {
                // Only the start image component is disabled; the top part itself stays active.
                this.topStartImage.enabled = false;
            }
        }

        /// <summary>
        /// Hostの表示
        /// </summary>
        public LoginMenuMainView SetupHostText()
        {
            this.hostText.text = "Host:" + AppUrl.GetGameServerDomain();
            return this;
        }

        public LoginMenuMainView SetupUuidText()
        {
            // Shows the UUID stored under the "debug_uuid" PlayerPrefs key.
            this.uuidText.text = "Uuid:" + PlayerPrefs.GetString("debug_uuid");
            return this;
        }

        public LoginMenuMainView SetLogText(string text)
        {
            this.logText.text = text;
            return this;
        }
    }
}
