/*
 * Shows the detail popup for a rare card pulled from the gacha; through the two-argument SetUI it
 * also shows any card just for display. SetUI stores the card and log record, then picks how to
 * draw it: Enemy-type cards get an EnemySpineShaderView set up on the current spine layer, and
 * other cards get the given static sprite. OnEnable plays a rarity sound and starts a one-second
 * delay before OK can be pressed. OnDisable disables OK, hides the image and spine parts and
 * deactivates parent. Several serialized fields are checked for null, so one class serves prefabs
 * that leave some parts out.
 */
namespace Alice.View.Gacha
{
    using Aries.Common;
    using RenvaNix.Config;
    using RenvaNix.Manager.Sound;
    using Alice.AssetBundle.Common;
    using Alice.Config;
    using Alice.EventHandler;
    using Alice.Manager.Common;
    using Alice.Model.Card;
    using Alice.View.Common;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using RenvaNix.Core.Common;
    using Alice.EventHandler.Gacha;
    using Alice.Data.Gacha;

    public class GachaResultRareCardGetView : MonoBehaviour
    {
        /// <summary>
        /// スキップ可能になるまでの秒
        /// </summary>
        private const float timeBeforeCanSkip = 1f;

        /// <summary>
        /// 説明文
        /// </summary>
        private const string descriptionTextStr = "已獲得\n{0}。";

        /// <summary>
        /// ガチャ結果（レアカード） 親
        /// </summary>
        [SerializeField]
        private GameObject parent = null;

        /// <summary>
        /// レアリティ あレアカード限定でNotNull
        /// </summary>
        [SerializeField]
        private Image rarityIconImage = null;

        /// <summary>
        /// カードイメージ あSR／SSRカード限定でNotNull
        /// </summary>
        [SerializeField]
        private Image cardImage = null;

        /// <summary>
        /// Enemy用スパインシェーダービュー
        /// </summary>
        [SerializeField]
        private EnemySpineShaderView enemySpineShaderView = null;

        /// <summary>
        /// 説明文
        /// </summary>
        [SerializeField]
        private Text descriptionText = null;

        /// <summary>
        /// OKボタン
        /// </summary>
        [SerializeField]
        private Button okButton = null;

        /// <summary>
        /// 取得したカード詳細
        /// </summary>
        private CardMstModel cardMstModel;

        /// <summary>
        /// ガチャで職業／背景エピソード抽選した時のログレコード
        /// </summary>
        private GachaDetailLogRecord gachaRecord;

        /// <summary>
        /// Resolved in OnEnable, and only when a card has been set.
        /// </summary>
        private ICommonSeConfig soundConfig;

        /// <summary>
        /// The default layer name comes from the MainUI enum member; the two-argument SetUI
        /// replaces it, and the new value stays for later calls.
        /// </summary>
        private string spineLayer = Config.AppDefine.LayerType.MainUI.ToString();

        /// <summary>
        /// カード情報を返す
        /// </summary>
        /// <value></value>
        public CardMstModel CardMstModel
        {
            get { return cardMstModel; }
        }

        /// <summary>
        /// ガチャ結果情報を返す
        /// </summary>
        /// <value></value>
        public GachaDetailLogRecord GachaRecord
        {
            get { return gachaRecord; }
        }

        /// <summary>
        /// Enemyカードのスパインが破棄されたか確認するコールバックを取得
        /// </summary>
        /// <returns>スパインが破棄されたか確認するコールバック</returns>
        public System.Action GetEnemySpineShaderViewDestroyCallback()
        {
            // Returns null while the spine part is inactive, which is the case after a non-Enemy
            // SetUI or after OnDisable; otherwise it returns a delegate bound to that view's
            // DestroySpineAndStopCoroutine.
            if (this.enemySpineShaderView.gameObject.activeSelf == false)
            {
                return null;
            }
            return this.enemySpineShaderView.DestroySpineAndStopCoroutine; 
        }

        /// <summary>
        /// UIを更新する<br/>
        /// ガチャ結果（レアカード）
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="cardSprite">表示するカードイメージ</param>
        /// <param name="gachaRecord">ガチャで職業／背景エピソード抽選した時のログレコード</param>
        public void SetUI(CardMstModel cardMstModel, Sprite cardSprite, GachaDetailLogRecord gachaRecord)
        {
            // The icon is skipped on prefabs where this field is left empty.
            if (this.rarityIconImage != null)
            {
                this.rarityIconImage.sprite = SingletonMonoBehaviour<LocalImageAssetProvider>.Instance.GetRarityImage((CardRarity)cardMstModel.cardMstRecord.rarity);
            }

            // Both fields are written before any other setup, so the properties and OnEnable see
            // this card.
            this.gachaRecord = gachaRecord;
            this.cardMstModel = cardMstModel;

            // スパインが必要
            if (cardMstModel.CardType == (int)CardType.Enemy)
            {
                // The static image is hidden, so only the spine shows the Enemy card.
                this.cardImage.gameObject.SetActive(false);

                // ビュー自体はオフでもできるが、一応セットアップ終えてからパーツをオンにする
                this.enemySpineShaderView.gameObject.SetActive(true);
                // Uses spineLayer, so a layer set through the two-argument overload applies here.
                enemySpineShaderView.SetUI(cardMstModel, spineLayer);
            }
            // 静的イメージ
            else
            {
                // From the two-argument overload cardSprite is null, so a non-Enemy card gets an
                // image with no sprite.
                this.cardImage.sprite = cardSprite;
                this.cardImage.gameObject.SetActive(true);
                this.enemySpineShaderView.gameObject.SetActive(false);
            }

            if (this.descriptionText != null)
            {
                // The card's name fills {0} after the line break.
                this.descriptionText.text = string.Format(descriptionTextStr, cardMstModel.cardMstRecord.name);
            }

            if (this.okButton != null)
            {
                // OK stays locked until EnableButton runs, which needs the object to be enabled
                // after this call.
                this.okButton.interactable = this.okButton.enabled = false;
            }
        }

        /// <summary>
        /// UIを更新する<br/>
        /// 職業に使われているカードなど表示するだけの用途<br/>
        /// (SSRステージの報酬で独立してスパインを再生したいときに使用する)
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="spineLayer">スパインを配置するレイヤー名</param>
        public void SetUI(CardMstModel cardMstModel, string spineLayer)
        {
            // Stored in the field, so later three-argument calls also use this layer.
            this.spineLayer = spineLayer;
            // Passes no sprite and no gacha record, so GachaRecord reads null afterwards.
            SetUI(cardMstModel, null, null);
        }

        /// <summary>
        /// MonoBehaviour#OnEnable
        /// </summary>
        private void OnEnable()
        {
            // The sound depends on SetUI having run before activation; a view enabled before any
            // SetUI plays nothing.
            if (!object.ReferenceEquals(null, this.cardMstModel))
            {
                this.soundConfig = Aries.Common.DefaultContainer.Resolve<ICommonSeConfig>();

                // Only S and SS rarities have a popup sound; other rarities play nothing.
                switch(this.cardMstModel.cardMstRecord.rarity)
                {
                    case (int)CardRarity.S:
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.GetSoundPlayData(CommonSeType.SeGachaSRarityPopup));
                        break;

                    case (int)CardRarity.SS:
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(this.soundConfig.GetSoundPlayData(CommonSeType.SeGachaSSRarityPopup));
                        break;
                }
            }

            // With no OK button, no coroutine is started, because EnableButton writes to the
            // button.
            if (this.okButton != null)
            {
                StartCoroutine(EnableButton());
            }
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

        /// <summary>
        /// MonoBehaviour#OnDisable
        /// </summary>
        private void OnDisable()
        {
            // Locks OK again, so the next activation starts locked.
            if (this.okButton != null)
            {
                this.okButton.interactable = this.okButton.enabled = false;
            }

            // Both parts are hidden, so the next SetUI decides afresh which one to show.
            this.cardImage.gameObject.SetActive(false);

            this.enemySpineShaderView.gameObject.SetActive(false);

            // Disabling this view also turns off the object held in parent.
            parent.SetActive(false);
        }
    }
}
