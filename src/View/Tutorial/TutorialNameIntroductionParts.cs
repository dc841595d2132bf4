/*
 * Intro screen that puts the player name into the first text and then shows itself.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Tutorial
{
    public class TutorialNameIntroductionParts : MonoBehaviour
    {
        [SerializeField]
        private Image introductionBackgroundImage;
        [SerializeField]
        private Text introductionText1;
        [SerializeField]
        private Text introductionText2;

        /// <summary>
        /// 初期化メソッド
        /// </summary>
        /// <param name="userName">主人公名前</param>
        public void Initialize(string userName)
        {
            //主人公の名前を入力させる
            introductionText1.text = introductionText1.text.Replace("UserName", userName);

            gameObject.SetActive(true);
        }
    }
}
