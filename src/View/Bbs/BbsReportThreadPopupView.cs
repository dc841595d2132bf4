/*
 * Shows the popup for reporting a thread. It takes the same BbsReportInputData as the reply report
 * and follows the same Show, prompt and validation steps. A valid reason is sent as OnReportThread
 * with the kept id, and the handler also receives this popup.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Bbs
{
    public class BbsReportThreadPopupView : PopupView
    {
        [SerializeField] private InputField reasonText;
        [SerializeField] private Text userNameText;
        [SerializeField] private Text errorText;

        private int id;
        private string userName;

        public override void Show<T>(Transform container, T data, System.Action action)
        {
            // A data value of any type other than BbsReportInputData becomes null here, and the
            // next line would then throw.
            var inputData = data as BbsReportInputData;
            id = inputData.id;
            userName = inputData.userName;
            Init();
            base.Show(container, data, action);
        }
        
        public void Init()
        {
            SetChatContractInputPopupView(userName);
        }

        public void ReportMessage()
        {
            // The reason must be 4 to 100 characters long. A shorter or longer reason only turns
            // on the error text.
            if (reasonText.text.Length < 4 || reasonText.text.Length > 100)
            {
                SetChatContractErrorView(true);
            }
            else
            {
                // Dispatches to the BaseController instance's game object through Unity's event
                // system.
                ExecuteEvents.Execute<IBbsReportEventHandler>(Controller.Common.BaseController.Instance.gameObject, null,
                    (controller, edata) => controller.OnReportThread(id, reasonText.text, this));
            }
        }

        public void SetChatContractInputPopupView(string userName)
        {
            // Also hides the error text, so each Show starts with no error showing.
            userNameText.text = "要檢舉" + userName + "的留言嗎？";
            errorText.gameObject.SetActive(false);
        }

        public void SetChatContractErrorView(bool isError)
        {
            errorText.gameObject.SetActive(isError);
        }
    }
}
