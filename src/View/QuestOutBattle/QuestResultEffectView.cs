/*
 * Shows the popup for a newly unlocked item or a gained card or item. Initialize sets its text and
 * image, OnSetQuestNewOpenEffect activates the object and starts the open animation, and
 * OnSetQuestNewCloseEffect hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// 新規解放　カード・アイテム獲得　画像ボタンと画像・テキスト設定
    /// </summary>
    public class QuestResultEffectView : EffectQuestResultParentView
    {
        /// <summary>
        /// 演出オープン
        /// </summary>
        [SerializeField]
        private Animator newEffectMove;

        /// <summary>
        /// 演出クローズ
        /// </summary>
        [SerializeField]
        private GameObject effectQuestNewEffectCloseButton;

        /// <summary>
        /// アイテムの画像
        /// </summary>
        [SerializeField]
        private Image itemImage;

        /// <summary>
        /// アイテムテキスト
        /// </summary>
        [SerializeField]
        private Text questResultRewardItemValueText;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="text"></param>
        public void Initialize(string text, Sprite sprite)
        {
            // Each field is null-checked, so a prefab without the text or the image can still use
            // this; a null field just skips that part.
            if (questResultRewardItemValueText != null) questResultRewardItemValueText.text = text;
            if (itemImage != null) itemImage.sprite = sprite;
        }

        /// <summary>
        /// 新規カード演出オープン
        /// </summary>
        public void OnSetQuestNewOpenEffect()
        {
            gameObject.SetActive(true);
            // The isOpen flag is set after activation and is not reset on close, so it is still
            // true the next time this opens.
            newEffectMove.SetBool("isOpen", true);
            if (effectQuestNewEffectCloseButton != null)
            {
                effectQuestNewEffectCloseButton.SetActive(true);
            }
        }

        /// <summary>
        /// 新規カード演出クローズ
        /// </summary>
        public void OnSetQuestNewCloseEffect()
        {
            gameObject.SetActive(false);
        }
    }
}
