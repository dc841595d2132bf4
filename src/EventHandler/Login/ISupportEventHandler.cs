/*
 * Declares six parameterless support screen callbacks. Four are button clicks for the
 * announcement, legal document, contact and contract document buttons, and two are agreement
 * confirmations.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    public interface ISupportEventHandler : IEventSystemHandler
    {
        void OnAnnounceButtonClick();
        void OnLegalDocumentButtonClick();
        void OnContactUsButtonClick();
        void OnContractDocumentButtonClick();
        void OnLegalDocumentAgree();
        void OnPrivatePolicyDocumentAgree();
    }
}
