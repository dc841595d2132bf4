/*
 * Chat message callbacks: an input field click, opening a Message, and reporting one with report
 * text and a PopupView.
 */
using Aries.Chat;
using Alice.View.Common;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Chat
{
    public interface IContractEventHandler : IEventSystemHandler
    {
        void OnInputFieldClicked();
        void OnOpenContract(Message message);
        void OnReportMessage(Message message, string report, PopupView popupView);
    }
}
