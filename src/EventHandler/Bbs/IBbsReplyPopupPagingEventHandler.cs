using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    /// <summary> 返信ポップアップ（返信一覧）でのページング処理が実行されたときに実行されるイベントハンドラ </summary>
    public interface IBbsReplyPopupPagingEventHandler  : IEventSystemHandler
    {
        /// <summary> ページング処理を実行する時に処理を行うメソッド </summary>
        void OnPagingPopup(PagingType type);
    }
}
