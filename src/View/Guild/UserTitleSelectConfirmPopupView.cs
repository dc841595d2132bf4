/*
 * A confirmation popup for setting or removing a user title. Show takes an InitialData carrying a
 * UserTitleModel, fills the popup from it, then shows the popup. SetUI chooses the prompt and the
 * id passed to the button by whether the title is already set. It then renders the title image,
 * name and detail.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.Profile;

namespace Alice.View.Guild
{
    public class UserTitleSelectConfirmPopupView : PopupView
    {
        [SerializeField] private Text userTitleNameValueText;
        [SerializeField] private Text userTitleDetailValueText;
        [SerializeField] private Text userTitleSettingConfirmText;
        [SerializeField] private UserSetTitleButton userSetTitleButton;
        [SerializeField] private ObjectPartView objectPartView;

        /// <summary>
        /// The payload type that Show checks for; only its userTitleModel is read.
        /// </summary>
        public class InitialData
        {
            public UserTitleModel userTitleModel;

            public InitialData()
            {
            }
        }

        private InitialData initUserTitleMstData;


        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data shows nothing. Data of any other type skips filling but the popup is still
            // shown.
            if (null == data)
            {
                return;
            }

            if (typeof(T) == typeof(InitialData))
            {
                this.initUserTitleMstData = data as InitialData;
                this.SetUI(this.initUserTitleMstData.userTitleModel);
            }

            this.DoShow(container, action);
        }

        public void SetUI(UserTitleModel userTitleModel)
        {
            if (null == userTitleModel)
            {
                return;
            }

            // An already-set title gets the removal prompt and its ResetUserTitleMstId. An unset
            // title gets the setting prompt and its own UserTitleMstId. Either way, the popup
            // itself is passed to the button.
            if (userTitleModel.IsSet)
            {
                this.userTitleSettingConfirmText.text = "要將以下稱號從資訊頁面移除嗎？";
                this.userSetTitleButton.Set(userTitleModel.ResetUserTitleMstId, this);
            }
            else
            {
                this.userTitleSettingConfirmText.text = "要將以下稱號設定在資訊頁面嗎？";
                this.userSetTitleButton.Set(userTitleModel.UserTitleMstModel.UserTitleMstId, this);
            }
            this.objectPartView.SetData((int) ObjectPartView.ObjectTypeEnum.UserTitle, userTitleModel.UserTitleMstModel.UserTitleMstId, 0);
            this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
            this.userTitleNameValueText.text = userTitleModel.UserTitleMstModel.Name;
            this.userTitleDetailValueText.text = userTitleModel.UserTitleMstModel.Detail;
        }
    }
}
