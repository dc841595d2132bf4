/*
 * Thread list paging callback, plus the PagingType values it receives.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    /// <summary> 掲示板スレッド一覧でのページング処理が実行されたときに実行されるイベントハンドラー </summary>
    public interface IBbsPagingEventHandler  : IEventSystemHandler
    {
        void OnPaging(PagingType type);
    }

    /// <summary> ページングタイプ </summary>
    public enum PagingType
    {
        /// <summary>
        /// FirstPage is 0, and the others follow as 1, 2 and 3.
        /// </summary>
        FirstPage = 0,
        PreviousPage,
        NextPage,
        LastPage,
    }
}
