/*
 * Shows the popup for reporting a reply. Show takes a BbsReportInputData, keeps its id and user
 * name, and fills the prompt before the base PopupView shows the popup. ReportMessage checks the
 * typed reason. A reason that is too short or too long turns on the error text; a valid one goes
 * out as an OnReportReply event to the BaseController.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Bbs
{
    /// <summary>
    /// Carries the id and user name that both report popups copy in Show.
    /// </summary>
    public class BbsReportInputData
    {
        public int id;
        public string userName;

        public BbsReportInputData(int id, string userName)
        {
            this.id = id;
            this.userName = userName;
        }
    }
    
    public class BbsReportReplyPopupView : PopupView
    {
        [SerializeField] private InputField reasonText;
        [SerializeField] private Text userNameText;
        [SerializeField] private Text errorText;

        private int id;
        private string userName;

        public override void Show<T>(Transform container, T data, System.Action action)
        {
            // The as cast gives null when data is another type, and reading its id on the next
            // line would then throw.
            var inputData = data as BbsReportInputData;
            id = inputData.id;
            userName = inputData.userName;
            // Init runs before base.Show so the prompt is filled and the error hidden before the
            // popup appears.
            Init();
            base.Show(container, data, action);
        }
        
        public void Init()
        {
            SetChatContractInputPopupView(userName);
        }

        public void ReportMessage()
        {
            // The reason must be 4 to 100 characters: "abc" (3) or a 101-character text shows the
            // error, while "abcd" is sent.
            if (reasonText.text.Length < 4 || reasonText.text.Length > 100)
            {
                SetChatContractErrorView(true);
            }
            else
            {
                // The event goes to the BaseController instance's game object, and the handler
                // also gets this popup so it can act on it.
                ExecuteEvents.Execute<IBbsReportEventHandler>(Controller.Common.BaseController.Instance.gameObject, null,
                    (controller, edata) => controller.OnReportReply(id, reasonText.text, this));
            }
        }

        public void SetChatContractInputPopupView(string userName)
        {
            // Builds the prompt by placing the user name inside a fixed sentence, and also clears
            // any error left from an earlier attempt.
            userNameText.text = "要檢舉" + userName + "的留言嗎？";
            errorText.gameObject.SetActive(false);
        }

        public void SetChatContractErrorView(bool isError)
        {
            errorText.gameObject.SetActive(isError);
        }
    }
}
