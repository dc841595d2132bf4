/*
 * Controls the reward effect panel on the quest result screen, which shows either a character
 * reward or an item reward. Start hides the root. A caller then shows it with
 * OnQuestResultRewardEffectView, picks the character or item view with
 * SetQuestResultRewardEffectView, and fills the text through the two SetClearBonus methods. The
 * three Demo methods run that sequence with fixed strings to show the character layout, the
 * clear-bonus item layout and the mission-complete item layout.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Type codes are plain ints. viewType 0 is character and 1 is item; rewardType 0 is clear
    /// bonus and 1 is mission complete; any other code turns off both choices. Because Start hides
    /// the root, a show request made before this component's Start has run is undone.
    /// </summary>
    public class QuestResultRewardEffectParts : MonoBehaviour
    {
        // 演出
        [SerializeField, Header("演出")] GameObject questResultRewardEffectParts;

        // 報酬キャラクター獲得時
        [SerializeField, Header("報酬キャラクター獲得時")] GameObject characterView;
        [Header("報酬キャラクター画像")]
        [SerializeField] Image characterBigImage;
        /// <summary>
        /// Receives the whole character message built by SetClearBonusRewardCharacterView, with the
        /// name and the type on two lines.
        /// </summary>
        [SerializeField, Header("報酬キャラクター名")] Text clearBonusRewardValueText;

        // 報酬アイテム獲得時
        [Header("報酬アイテム獲得時")]
        [Header("----------------")]
        [SerializeField] GameObject itemView;
        [Header("CLEAR BONUS")]
        [SerializeField] GameObject clearBonusQuestTextImage;
        /// <summary>
        /// Only one of the two title images is on at a time for rewardType 0 or 1, and both are set
        /// together by SetClearBonusRewardItemView.
        /// </summary>
        [Header("MISSION COMPLETE")]
        [SerializeField] GameObject missionCompleteTextImage;
        [Header("報酬アイテム画像")]
        [SerializeField] Image itemImage;
        /// <summary>
        /// Receives the item message, which is one line or two depending on isPresentBox.
        /// </summary>
        [Header("報酬アイテム名")]
        [SerializeField] Text questResultRewardItemValueText;

        //------------------------------------------------------------------------------------

        /// <summary>
        /// 初期処理
        /// </summary>
        void Start()
        {

            // クエスト結果報酬演出非表示
            OnQuestResultRewardEffectView(false);
        }

        /// <summary>
        /// キャラクター報酬パターン表示
        /// </summary>
        public void DemoQuestResultRewardCharacterEffectView()
        {

            // クエスト結果報酬演出表示
            OnQuestResultRewardEffectView(true);

            // クエスト結果報酬演出表示設定:キャラクター報酬
            SetQuestResultRewardEffectView(0);

            // クエスト結果報酬キャラクター演出表示設定
            SetClearBonusRewardCharacterView("角色圖像名稱", "角色名稱", "角色類型");

            // クエスト結果報酬アイテム演出表示設定：
            SetClearBonusRewardItemView(0, "道具圖像名稱", "道具名稱", true);
        }

        /// <summary>
        /// アイテム報酬パターン表示
        /// </summary>
        public void DemoQuestResultRewardItemEffectView()
        {

            // クエスト結果報酬演出表示
            OnQuestResultRewardEffectView(true);

            // クエスト結果報酬演出表示設定:アイテム報酬
            SetQuestResultRewardEffectView(1);

            // クエスト結果報酬キャラクター演出表示設定
            SetClearBonusRewardCharacterView("角色圖像名稱", "角色名稱", "角色類型");

            // クエスト結果報酬アイテム演出表示設定：
            SetClearBonusRewardItemView(0, "道具圖像名稱", "道具名稱", true);
        }

        /// <summary>
        /// ミッションアイテム報酬パターン表示
        /// </summary>
        public void DemoQuestResultMissionItemEffectView()
        {

            // クエスト結果報酬演出表示
            OnQuestResultRewardEffectView(true);

            // クエスト結果報酬演出表示設定:アイテム報酬
            SetQuestResultRewardEffectView(1);

            // クエスト結果報酬キャラクター演出表示設定
            SetClearBonusRewardCharacterView("角色圖像名稱", "角色名稱", "角色類型");

            // クエスト結果報酬アイテム演出表示設定：
            SetClearBonusRewardItemView(1, "道具圖像名稱", "道具名稱", true);
        }

        //---------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// クエスト結果報酬演出表示
        /// </summary>
        /// <param name="isOpen">フラグ</param>
        public void OnQuestResultRewardEffectView(bool isOpen)
        {

            // クエスト結果報酬演出表示設定
            questResultRewardEffectParts.SetActive(isOpen);
        }

        //---------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// クエスト結果報酬演出表示設定
        /// </summary>
        /// <param name="viewType">表示制御タイプ</param>
        public void SetQuestResultRewardEffectView(int viewType)
        {

            // キャラクター表示設定
            characterView.SetActive(viewType == 0);

            // アイテム表示設定
            itemView.SetActive(viewType == 1);
        }

        //---------------------------------------------------------------------------------------------------------------------

        /// <summary>
        /// クエスト結果報酬キャラクター演出表示設定
        /// </summary>     
        /// <param name="characterImageValueString">報酬キャラクター画像表示</param>
        /// <param name="characterNameValueString">報酬キャラクター名表示</param>
        /// <param name="characterTypeNameValueString">報酬キャラクタータイプ名表示</param>
        public void SetClearBonusRewardCharacterView(string characterImageValueString, string characterNameValueString, string characterTypeNameValueString)
        {

            // All three strings must be non-empty. A null or empty one logs an error and leaves
            // the previous text in place, so a partial message is never written.
            if (string.IsNullOrEmpty(characterImageValueString)
                 || string.IsNullOrEmpty(characterNameValueString)
                 || string.IsNullOrEmpty(characterTypeNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The name and type follow a fixed prefix, with a newline between them and a closing
            // full stop. A name "A" and type "B" give the prefix, "A", a line break, then "B。".
            clearBonusRewardValueText.text = "已獲得" + characterNameValueString + "\n" + characterTypeNameValueString + "。";
        }

        /// <summary>
        /// クエスト結果報酬アイテム演出表示設定
        /// </summary>    
        /// <param name="rewardType">報酬タイプ</param>
        /// <param name="itemImageValueString">報酬アイテム画像表示</param>
        /// <param name="itemNameValueString">報酬アイテム画像名表示</param>
        /// <param name="isPresentBox">報酬プレゼント送信表示</param>
        public void SetClearBonusRewardItemView(int rewardType, string itemImageValueString, string itemNameValueString, bool isPresentBox)
        {

            // Both item strings must be non-empty. Otherwise the error is logged and neither the
            // title images nor the text change.
            if (string.IsNullOrEmpty(itemImageValueString)
                 || string.IsNullOrEmpty(itemNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // 報酬タイプごとの表示設定　0:ClearBonus 1:MissionComplete
            clearBonusQuestTextImage.SetActive(rewardType == 0);
            // Both titles are set from one code, so rewardType 2 turns both off. The mission demo
            // passes 1 to get the mission-complete title.
            missionCompleteTextImage.SetActive(rewardType == 1);

            // プレゼントボックスありなしで表記が異なる
            if (isPresentBox)
            {
                // With a present box, the message gains a fixed second line after the item name.
                questResultRewardItemValueText.text = "已獲得" + itemNameValueString + "。\n已將道具送至禮物箱。";
            }
            else
            {
                // Without a present box, only the single line with the item name is written.
                questResultRewardItemValueText.text = "已獲得" + itemNameValueString + "。";
            }
        }
    }
}
