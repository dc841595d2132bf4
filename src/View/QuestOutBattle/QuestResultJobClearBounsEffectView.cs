/*
 * Shows a clear bonus reward either as a character or as a card. Each initializer moves the
 * header, its effect and the footer to its own Y positions, then sets the reward text and shows
 * the character spine or the card view. Cards other than transformation cards need their large
 * sprite loaded first, so that path runs a coroutine whose enumerator is kept for OnDisable.
 */
using Alice.Config;
using Alice.Model.Card;
using Alice.View.CharacterSpine;
using Alice.View.Gacha;
using Aries.Common;
using Aries.Coroutines;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Alice.AssetBundle.Card;
using Alice.Data.Gacha;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultJobClearBounsEffectView : MonoBehaviour
    {
        /// <summary>
        /// Sorting order given to the character spine on the PopupUI layer.
        /// </summary>
        private const int sortingOrder = 2;

        /// <summary>
        /// キャラ表示の座標
        /// </summary>
        private const float characterHeaderViewYPos = 582f;

        /// <summary>
        /// Footer Y for character mode; card mode uses cardFooterViewYPos instead. Only Y is
        /// replaced, and each view keeps its current X.
        /// </summary>
        private const float characterFooterViewYPos = -493f;

        /// <summary>
        /// カード表示の座標
        /// </summary>
        private const float cardHeaderViewYPos = 477f;

        private const float cardFooterViewYPos = -354f;

        /// <summary>
        /// Enumerator of the pending card sprite load; null until InitializeForCard takes the
        /// non-transformation path, and afterwards only replaced, never cleared.
        /// </summary>
        private IEnumerator loadRessourceCoroutine;

        /// <summary>
        /// トップ文字
        /// </summary>
        [Header("ジョブ名表示")]
        [SerializeField]
        private Text clearBonusRewardValueText;

        /// <summary>
        /// キャラ表示
        /// </summary>
        [Header("ジョブSpine")]
        [SerializeField]
        private CharacterSpineLParts characterSpineL;

        /// <summary>
        /// カード表示
        /// </summary>
        [Header("カード表示")]
        [SerializeField]
        private GachaResultRareCardGetView cardResultView;

        /// <summary>
        /// ヘッダー
        /// </summary>
        [SerializeField]
        private RectTransform headerView;

        /// <summary>
        /// フッター
        /// </summary>
        [SerializeField]
        private RectTransform footerView;

        [SerializeField]
        private Transform headerEffectView;

        /// <summary>
        /// Returns the GameObject of the serialized character spine.
        /// </summary>
        public GameObject CharacterSpineL
        {
            get
            {
                return characterSpineL.gameObject;
            }
        }

        /// <summary>
        /// キャラ表示初期化
        /// </summary>
        /// <param name="clearBonusRewardValueValueString"></param>
        /// <param name="characterMstId"></param>
        public void InitializeForCharacter(string clearBonusRewardValueValueString, int characterMstId)
        {
            // In character mode each serialized reference is null-checked and its step skipped
            // when missing.
            if (headerView != null)
            {
                headerView.anchoredPosition = new Vector2(headerView.anchoredPosition.x, characterHeaderViewYPos);
            }

            if (headerEffectView != null)
            {
                // The header effect is moved in local space to the header's anchored X and the
                // character header Y.
                headerEffectView.localPosition = new Vector2(headerView.anchoredPosition.x, characterHeaderViewYPos);
            }

            if (footerView != null)
            {
                footerView.anchoredPosition = new Vector2(footerView.anchoredPosition.x, characterFooterViewYPos);
            }
            
            if (clearBonusRewardValueText != null)
            {
                // Every slash becomes a line break before formatting; e.g. "A/B" shows as two
                // lines inside getRewardAsJobText.
                clearBonusRewardValueValueString = clearBonusRewardValueValueString.Replace("/", "\n");
                clearBonusRewardValueText.text = string.Format(QuestOutBattleDefine.getRewardAsJobText, clearBonusRewardValueValueString);
            }

            if (characterSpineL != null)
            {
                // The spine is set up with PopupUI for both layer arguments and sortingOrder 2,
                // then activated.
                characterSpineL.SetupWithLayer(characterMstId, AppDefine.LayerType.PopupUI, AppDefine.LayerType.PopupUI, sortingOrder);
                characterSpineL.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// カード表示初期化
        /// </summary>
        /// <param name="clearBonusRewardValueValueString"></param>
        /// <param name="cardMstModel"></param>
        public void InitializeForCard(string clearBonusRewardValueValueString, CardMstModel cardMstModel)
        {
            // Card mode uses the card constants for the same three positions and shows the text as
            // given, with no slash replacement or format string.
            headerView.anchoredPosition = new Vector2(headerView.anchoredPosition.x, cardHeaderViewYPos);
            headerEffectView.localPosition = new Vector2(headerView.anchoredPosition.x, cardHeaderViewYPos);
            footerView.anchoredPosition = new Vector2(footerView.anchoredPosition.x, cardFooterViewYPos);
            clearBonusRewardValueText.text = clearBonusRewardValueValueString;

            // Transformation cards go to SetUI with the layer name at once; all other cards wait
            // for their large sprite.
            if (cardMstModel.CardType == (int) CardType.CardTypeHenshin)
            {
                // 変身カードのとき
                cardResultView.SetUI(cardMstModel, AppDefine.LayerType.PopupUI.ToString());
                cardResultView.gameObject.SetActive(true);
            }
            else
            {
                // 変身カード以外
                loadRessourceCoroutine = LoadWeaponSprite(cardMstModel, (res) =>
                {
                    cardResultView.SetUI(cardMstModel, res, null);
                    cardResultView.gameObject.SetActive(true);
                });
                AriesCoroutine.Process(loadRessourceCoroutine);
            }
        }

        /// <summary>
        /// Returns the loader's enumerator and relays the loaded sprite to callback.
        /// </summary>
        private IEnumerator LoadWeaponSprite(CardMstModel model, System.Action<Sprite> callback)
        {
            return AriesSingleton<CardAssetLoader>.Instance.LoadCardLSprite(model, (res) =>
            {
                callback(res);
            });
        }

        /// <summary>
        /// When the view is disabled, the stored load enumerator, if any, is passed to
        /// StopCoroutine.
        /// </summary>
        private void OnDisable()
        {
            if (loadRessourceCoroutine != null)
            {
                StopCoroutine(loadRessourceCoroutine);
            }
        }
    }
}
