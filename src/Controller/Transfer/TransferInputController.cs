/*
 * Handles the transfer input popup, where a player enters a transfer id and password. Dismissing
 * the different-platform warning opens the input popup. Confirmed input is sent to the transfer
 * API; a successful response closes the input popup and shows its first message in a result popup.
 * A failed response is shown inline on the input popup or in a result popup, depending on its
 * error code, and request errors go to the shared error popup.
 */
using System.Linq;
using UnityEngine;
using Alice.Controller.Common;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Transfer;
using Alice.Net.Http.Transfer;
using Alice.EventHandler.Transfer;
using Aries.Http;
using RenvaNix.Core.Common;

namespace Alice.Controller.Transfer
{
    public class TransferInputController : BaseController, ITransferInputEventHandler
    {
        private const string TransferInputPopupName = "TransferInputPopup";
        private const string TransferResultPopupName = "TransferResultPopup";
        protected override bool IsViewHeader
        {
            get
            {
                return false;
            }
        }

        protected override bool IsViewFooter
        {
            get
            {
                return false;
            }
        }

        public void OnDifferentPlatformWarningButtonClick(PopupView view)
        {
            OnHidePopup(
                view,
                () => OnShowPopup<TransferInputPopupParts.InitialData>(TransferInputPopupName, null),
                null);
        }

        public void OnIdPasswordConfirmClick(TransferInputPopupParts view)
        {
            string transferId = string.Empty;
            string password = string.Empty;
            // Fills both strings, and a true result means the input may be sent.
            var errorFlag = view.CheckInputFields(ref transferId, ref password);
            if (errorFlag)
            {
                TransferApi.ExecuteTransferId(
                transferId,
                password,
                (TransferApi.TransferRes TransferRes) =>
                {
                    if (TransferRes.success)
                    {
                        OnHidePopup(
                            view,
                            () =>
                            {
                                // Shows the first message of a successful response; an empty
                                // messageList would throw here.
                                var popupData = new GeneralPopupView.InitData(TransferRes.messageList[0].message);
                                OnShowPopup(TransferResultPopupName, popupData);
                            },
                            null);
                    }
                    else
                    {
                        ShowError(TransferRes, view);
                    }
                },
                OnShowErrorPopup);
            }
        }
        
        private void ShowError(TransferApi.TransferRes transferRes, TransferInputPopupParts view)
        {
            // The last message in the response is treated as the error to report.
            var transferError = transferRes.messageList.Last();
            // Codes in the forbidden-pattern set are shown on the input popup itself; any other
            // code opens a result popup while the input popup stays open.
            if (TransferCommonView.IsForbiddenPatternErrorCode(transferError.code))
            {
                view.SetTransferErrorView((TransferCommonView.TransferErrorCode)transferError.code, transferError.message);
            }
            else
            {
                var popupData = new GeneralPopupView.InitData(transferError.message);
                OnShowPopup(TransferResultPopupName, popupData);
            }
        }
    }
}
