/*
 * Collects the constants and display texts used by the quest screens outside battle: area counts,
 * paging and scroll sizes, chapter labels, scene titles, popup names and message templates. It has
 * no logic of its own. Templates with placeholders are composite format strings that callers fill
 * with String.Format. The numbers, scene titles, popup names and the stamina error are const. The
 * chapter list and the message texts are ordinary static fields, so code elsewhere could reassign
 * them at runtime and every later reader would see the new value.
 */
namespace Alice.Config
{
    public static class QuestOutBattleDefine
    {
        // 物語 エリア数
        public const int lastAreaNo = 5;
        // 物語 エリア開始告知ダイアログの表示タイミングとして使われている値
        public const int noticeAreaNo = 4;
        // 友情獎章
        // マスタ ID
        public const int frinedMedalItemMstId = 6;
        // フレンド選択画面で表示可能な最大人数
        public const int maxQuestFriendNum = 4;
        // フレンド一覧画面でスクロールで１ページで読み込む人数
        public const int maxFriendListItemPerPage = 50;
        // エリア選択画面でエリアを横スクロール時に停止するエリア数の単位
        // 一回に４単位ずつスクロールする
        public const int areaScrollHorizontalFixedNo = 4;

        // 画面名 ---------------------------------
        public static string[] areaShortNameList =
        {
            "第一章",
            "第二章",
            "第三章",
            "第四章",
            "第五章"
        };

        public const string sceneTitleQuestSetUnitInfo = "並肩作戰設定";
        public const string sceneTitleQuestUnitTop = "選擇同行朋友";

        // ポップアップ名 -------
        public const string popupNameAsQuestStageBossEnemyPopup = "QuestStageBossEnemyConfirmPopup";
        /// <summary>
        /// These names are const, so C# copies their values into every assembly compiled against
        /// them; changing one means rebuilding those callers too.
        /// </summary>
        public const string popupNameAsUnitQuestConfirmPopup = "UnitQuestConfirmPopupParts";
        public const string popupNameAsStageRoundRewardPopup = "StageRoundRewardPopup";
        public const string popupNameAsDeckSetConfirmPopUp = "DeckSetConfirmPopUpParts";
        public const string popupNameAsItemConfirm = "ItemConfirmPopup";
        public const string popupNameAsQuestFriendSortingPopup = "FriendSelectSortingPopupParts";
        public const string popupNameAsUseCurrentCoinConfirmPopup = "UseCurrentCoinConfirmPopupParts";
        public const string popupNameApConfirmPopup = "ApConfirmPopup";
        public const string popupNameQuestNoticePopup = "QuestNoticePopup";
        public const string popupNameWeaponSpecialEffectPopup = "WeaponSpecialEffectListPopup";

        // バリデート時エラーメッセージ -------
        public const string validateErrorNotEnoughStamina = "精力值不足。";

        // ボタンテキスト ------------------------------------
        public static string joinNotTextAsNotReachedClear = "未開放";
        public static string commingSoonText = "???";
        /// <summary>
        /// {0} takes the character name, and each \n starts a new line in the dialog text.
        /// </summary>
        public static string notMatchCharacter = "若使用【{0}】以外的角色開始，\n將無法看見專用故事。\n要開始物語嗎？";
        /// <summary>
        /// {0} takes the required rank; the total power text below works the same way with its own
        /// threshold.
        /// </summary>
        public static string joinNotTextNotReachedRank = "用戶Rank{0}以上時將能挑戰";
        public static string joinNotTextNotReachedTotalPower = "綜合值{0}以上時將能挑戰";
        /// <summary>
        /// Uses placeholders {1} to {3} and no {0}, so a String.Format call must pass at least four
        /// arguments, and the first one is not shown.
        /// </summary>
        public static string joinNotTextNotStartTime = "{1}月{2}日{3}時 預定開放";
        public static string selectedDeckNotReachedTotalPower = "這一節，有綜合值限制。\n綜合值{0}以上時將能挑戰。";
        public static string notListJoinTextAsNotFoundPlayer = "未能找到正在參加此物語的玩家。";
        public static string notListJoinTextAsNotFoundFriend = "未能找到正在參加此物語的朋友。";
        public static string notListJoinTextAsNotFoundGuildMember = "未能找到正在參加此物語的公會成員。";
        public static string friendMedalDescriptionAsFriendText = "參加朋友的物語獲得友情獎章";
        public static string friendMedalDescriptionAsGuildMemberText = "參加成員的物語獲得友情獎章";
        public static string friendMedalTextWhenGetMedal = "已獲得友情獎章";
        public static string friendMedalTextWhenNotGetMedal = "友情獎章達到獲得上限(1日最多3枚)";
        public static string areaBoostCharacterText = "使用【{0}】讓擅長武器的技能效果上升";
        public static string sortParamTotalPowerText = "綜合值";
        public static string sortParamRankText = "Rank";
        public static string sortOrderByAscText = "由低到高";
        public static string sortOrderByAscPopupText = "由小到大";
        public static string sortOrderByDescText = "由高到低";
        public static string sortOrderByDescPopupText = "由大到小";
        public static string eventRemainTimeWhenOverOneYearText = string.Empty;
        /// <summary>
        /// {0, 2} right-aligns the number in a field two characters wide, so 5 becomes " 5" and 12
        /// stays "12". The hour and minute texts below do the same.
        /// </summary>
        public static string eventRemainTimeWhenOverOneDayText = "剩下 {0, 2}日";
        public static string eventRemainTimeWhenOverOneHourText = "剩下 {0, 2}小時";
        public static string eventRemainTimeWhenOverOneMiniteText = "剩下 {0, 2}分鐘";
        /// <summary>
        /// Has no placeholder, so any remaining time under one minute always shows as zero minutes.
        /// </summary>
        public static string eventRemainTimeWhenunderOneMiniteText = "剩下 0分鐘";
        /// <summary>
        /// {0} takes the number of coins to spend, as in the confirm text below.
        /// </summary>
        public static string useCoinPopupContentText = "AP不足以進行物語。\n可以使用{0}個魔晶石回復AP。";
        public static string useCoinCoinConfirmText = "要使用{0}個魔晶石嗎？";
        public static string useCoinCoinConfirmButtonText = "使用";
        public static string notEnoughCoinCoinText = "用來回復AP的魔晶石不足。\n要移動至道具商店嗎？";
        public static string notEnoughCoinCoinButtonText = "移動";
        public static string haveNoCoinText = "魔晶石不足。\n要移動至道具商店嗎？";
        public static string finishStaminaRecoverText = "已回復AP";
        public static string getRewardText = "已獲得{0} 。";
        public static string getRewardAsItemText = "已獲得{0} 。\n將道具送至禮物箱了。";
        public static string getRewardAsCardText = "已獲得{0} 。\n已將報酬送至禮物箱。";
        public static string getRewardAsJobText = "已解放{0}。";
        public static string errorNotItemMstText = "未持有道具。\n要移動至道具商店嗎？";
        /// <summary>
        /// {0} takes the missing item's name; errorNotItemMstText above is the same message without
        /// a name.
        /// </summary>
        public static string errorNotItemText = "未持有{0} 。\n要移動至道具商店嗎？";
    }
}
