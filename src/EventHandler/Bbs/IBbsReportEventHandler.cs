/*
 * Pairs popup-opening calls, which take an id and a user name, with report calls, which take a
 * reason and a PopupView.
 */
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Bbs
{
    /// <summary> スレッド・返信通報用の通報イベントハンドラー </summary>
    public interface IBbsReportEventHandler : IEventSystemHandler
    {
        void OnOpenReportThreadPopup(int id, string userName);

        void OnOpenReportReplyPopup(int id, string userName);

        void OnReportReply(int id, string reason, PopupView popupView);

        void OnReportThread(int id, string reason, PopupView popupView);
    }
}
