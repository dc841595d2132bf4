using Alice.Model.QuestOutBattle;
using Alice.View.CardMerge;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.QuestOutBattle
{
    /// <summary>
    /// フレンド選択画面のボタン押下イベント
    /// </summary>
    public interface IQuestFriendSelectEventHandller : IEventSystemHandler
    {
        /// <summary>
        /// 絞り込みポップアップ表示ボタン押下イベント
        /// </summary>
        void OnClickShowSortSettingPopupButton();

        /// <summary>
        /// 絞り込み設定反映ボタン押下イベント
        /// </summary>
        void OnClickDecideSortSettingButton(FriendSelectSortingPopupParts popupView);

        /// <summary>
        /// フレンド選択ボタン押下イベント
        /// </summary>
        void OnClickSelectJoinFriendButton(QuestFriendModel questFriendModel);

        /// <summary>
        /// フレンド選択決定ボタン押下イベント
        /// </summary>
        void OnClickDecideJoinFriendButton();

        /// <summary>
        /// 絞り込み検索時のプレイヤー名テキストフィールド決定押下イベント
        /// </summary>
        void OnEndEditNameSearchInputField(string inputFieldText);
    }
}
