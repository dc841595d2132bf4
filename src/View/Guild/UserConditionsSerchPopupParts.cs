/*
 * Manages two button groups in the user search conditions popup: guild-battle join time and
 * favorite role. Each setter takes a number, hides the Enable object and shows the Disable object
 * for the option it matches, and does the reverse for the rest. Start applies the SELECT values
 * and the reset button applies the INIT values. Which option, if any, each of those matches
 * depends on the enum values.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


namespace Alice.View.Guild
{
    /// <summary>
    /// ユーザー検索条件ポップアップ
    /// </summary>
    /// <remarks>
    /// 設定内容一覧
    /// ・備考を含める
    /// ・勧誘進行中のみ
    /// ・全職業勧誘希望のみ
    /// ・得意職のみ
    /// ・ギルド戦参加時間
    /// </remarks>
    public class UserConditionsSerchPopupParts : PopupView
    {
        /// <summary>「得意職のみ指定」のON表示ボタン</summary>
        [SerializeField]
        GameObject attackEnableButton;

        /// <summary>「得意職のみ指定」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject attackDisableButton;

        /// <summary>「得意職のみ指定」のON表示ボタン </summary>
        [SerializeField]
        GameObject recoveryEnableButton;

        /// <summary>「得意職のみ指定」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject recoveryDisableButton;

        /// <summary>「得意職のみ指定」のON表示ボタン </summary>
        [SerializeField]
        GameObject supportEnableButton;

        /// <summary>「得意職のみ指定」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject supportDisableButton;


        /// <summary>「ギルド戦参加時間」のON表示ボタン </summary>
        [SerializeField]
        GameObject freeBattleEnableButton;

        /// <summary>「ギルド戦参加時間」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject freeBattleDisableButton;

        /// <summary>「ギルド戦参加時間」のON表示ボタン </summary>
        [SerializeField]
        GameObject oneDayOneBattleEnableButton;

        /// <summary>「ギルド戦参加時間」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject oneDayOneBattleDisableButton;

        /// <summary>「ギルド戦参加時間」のON表示ボタン </summary>
        [SerializeField]
        GameObject oneDayTwoBattleEnableButton;

        /// <summary>「ギルド戦参加時間」のOFF表示ボタン </summary>
        [SerializeField]
        GameObject oneDayTwoBattleDisableButton;


        /// <summary>
        /// Start runs once on first activation, so reopening the same instance keeps the last
        /// selection unless reset is pressed.
        /// </summary>
        void Start()
        {
            //初期表示の位置に表示
            OnSetGvgJoinPartsButton((int)SerchConditionsGvgJoinTime.GVG_TIME_SELECT);
            // The two groups are set independently, so their order does not matter.
            OnSetFavoriteActionPartsButton((int)SerchConditionsFavoriteActionType.SERCH_FAVORITE_ACTION_SELECT);
        }

        /// <summary>
        /// リセットボタン押下時
        /// </summary>
        public void OnSetResetButton()
        {
            // Reset uses the INIT members, which can differ from the SELECT members Start uses, so
            // a reset state need not equal the opening state.
            OnSetGvgJoinPartsButton((int)SerchConditionsGvgJoinTime.GVG_TIME_INIT);
            OnSetFavoriteActionPartsButton((int)SerchConditionsFavoriteActionType.SERCH_FAVORITE_ACTION_INIT);
        }

        /// <summary>
        /// ギルド戦参加時間
        /// </summary>
        public void OnSetGvgJoinPartsButton(int gvgJoinPartsNum)
        {

            //設定中・・・UIの配置
            freeBattleEnableButton.SetActive(gvgJoinPartsNum != (int)SerchConditionsGvgJoinTime.FREE_BATTLE);
            // The Enable and Disable objects of each option are set as opposites, so one of the
            // pair is always visible.
            freeBattleDisableButton.SetActive(gvgJoinPartsNum == (int)SerchConditionsGvgJoinTime.FREE_BATTLE);

            oneDayOneBattleEnableButton.SetActive(gvgJoinPartsNum != (int)SerchConditionsGvgJoinTime.ONE_DAY_ONE_BATTLE);
            oneDayOneBattleDisableButton.SetActive(gvgJoinPartsNum == (int)SerchConditionsGvgJoinTime.ONE_DAY_ONE_BATTLE);

            oneDayTwoBattleEnableButton.SetActive(gvgJoinPartsNum != (int)SerchConditionsGvgJoinTime.ONE_DAY_TWO_BATTLE);
            // A number matching none of the three options leaves all three showing their Enable
            // object.
            oneDayTwoBattleDisableButton.SetActive(gvgJoinPartsNum == (int)SerchConditionsGvgJoinTime.ONE_DAY_TWO_BATTLE);
        }

        /// <summary>
        /// 得意職
        /// </summary>
        public void OnSetFavoriteActionPartsButton(int favoriteActionPartsNum)
        {
            //設定中・・・UIの配置
            attackEnableButton.SetActive(favoriteActionPartsNum != (int)SerchConditionsFavoriteActionType.ATTACK);
            // The three roles use the same pairing as the join-time group, keyed on the
            // favorite-action values.
            attackDisableButton.SetActive(favoriteActionPartsNum == (int)SerchConditionsFavoriteActionType.ATTACK);

            recoveryEnableButton.SetActive(favoriteActionPartsNum != (int)SerchConditionsFavoriteActionType.RECOVERY);
            recoveryDisableButton.SetActive(favoriteActionPartsNum == (int)SerchConditionsFavoriteActionType.RECOVERY);

            supportEnableButton.SetActive(favoriteActionPartsNum != (int)SerchConditionsFavoriteActionType.SUPPORT);
            // With a number that matches no role, every role shows its Enable object.
            supportDisableButton.SetActive(favoriteActionPartsNum == (int)SerchConditionsFavoriteActionType.SUPPORT);
        }
    }
}
