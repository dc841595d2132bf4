/*
 * Shows the gacha job-acquired dialog. SetUI stores the card, writes the character name into the
 * description, disables OK and asks the CharacterSpineShaderView to build the character's spine.
 * Once the spine is ready, it is placed on the fixed "MainUI" sorting layer at order 10. Enabling
 * the object starts a coroutine that re-enables OK after one second, so SetUI should come before
 * activation. Unlike ResultJobReleaseView, this class plays no sound, keeps no gacha record and
 * does no cleanup when disabled.
 */
namespace Alice.View.Gacha
{
    using Alice.EventHandler;
    using Alice.EventHandler.Gacha;
    using Alice.Model.Card;
    using Alice.Model.Character;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using RenvaNix.Core.Common;
    using RenvaNix.Manager.Sound;

    using Alice.Config;
    using Config = Alice.Config;
    using Manager = Alice.Manager;
    using View = Alice.View;
    using RenvaNix.Config;

    /// <summary>
    /// ガチャ 職業解放結果ダイアログ
    /// </summary>
    public class GachaResultJobReleaseView : MonoBehaviour
    {
        /// <summary>
        /// 説明文
        /// </summary>
        private const string descriptionTextStr = "已獲得\n{0}。";

        /// <summary>
        /// スキップ可能になるまでの秒
        /// </summary>
        private const float timeBeforeCanSkip = 1f;

        /// <summary>
        /// UIのスパインのレイヤー名
        /// </summary>
        private const string spineUILayer = "MainUI";

        /// <summary>
        /// キャラスパイン（レギュラー）
        /// </summary>
        private const int spineLSortingLayer = 10;

        /// <summary>
        /// ダイアログの説明文
        /// </summary>
        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// OKボタン
        /// </summary>
        [SerializeField]
        private Button okButton = null;

        /// <summary>
        /// キャラスパイン（レギュラー）
        /// </summary>
        [SerializeField]
        private GameObject characterSpineL = null;

        /// <summary>
        /// スパイン
        /// </summary>
        [SerializeField]
        private View.Common.CharacterSpineShaderView characterSpine = null;

        /// <summary>
        /// 取得したカード詳細
        /// </summary>
        private CardMstModel cardMstModel;

        /// <summary>
        /// カード情報を返す
        /// </summary>
        /// <value>カード情報</value>
        public CardMstModel CardMstModel
        {
            get { return cardMstModel; }
        }

        /// <summary>
        /// UIを更新する
        /// </summary>
        /// <param name="cardMstModel">カード情報</param>
        /// <param name="characterModel">キャラクター情報</param>
        public void SetUI(CardMstModel cardMstModel, CharacterModel characterModel)
        {
            this.cardMstModel = cardMstModel;

            this.descriptionText.text = string.Format(descriptionTextStr, characterModel.Name);

            // OK stays off until EnableButton runs, one second after OnEnable.
            this.okButton.interactable = this.okButton.enabled = false;

            this.characterSpine.SetSpine(characterModel, false, false, () =>
            {
                // Done in the callback because the spine must exist before its renderer can be
                // given a layer and order.
                this.characterSpine.SetSortingLayerAndOrder(spineUILayer, spineLSortingLayer);
            });
        }

        /// <summary>
        /// MonoBehaviour#OnEnable
        /// </summary>
        private void OnEnable()
        {
            // Restarted on each activation, so every showing locks OK for one second.
            StartCoroutine(EnableButton());
        }
        
        /// <summary>
        /// OKボタンを押せるようになるまでコルーチン
        /// </summary>
        /// <returns></returns>
        private IEnumerator EnableButton()
        {
            // スパインが表示されるまで押せないように一定時間待ってから表示
            yield return new WaitForSeconds(timeBeforeCanSkip);
            this.okButton.interactable = this.okButton.enabled = true;
        }
    }
}
