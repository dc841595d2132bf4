using Alice.View.Common;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.EventHandler.Item
{
    /// <summary>
    /// アイテム一覧のイベントハンドラ
    /// </summary>
    public interface IItemListEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// アイテム使用ボタンを押したタイミングで呼ぶ処理
        /// </summary>
        /// <param name="itemMstId">アイテムマスタID</param>
        /// <param name="itemCount">アイテム数</param>
        /// <param name="itemIconImage">アイテムアイコン画像</param>
        void OnItemButtonConfirm(int itemMstId, int itemCount, Image itemIconImage);

        /// <summary>
        /// アイテム使用確認ポップアップのOKボタンを押したタイミングで呼ぶ処理
        /// </summary>
        /// <param name="itemMstId">アイテムマスタID</param>
        /// <param name="confirmPopupView">アイテム使用確認ポップアップビュー</param>
        void OnItemButtonUse(int itemMstId, PopupView confirmPopupView);
    }
}
