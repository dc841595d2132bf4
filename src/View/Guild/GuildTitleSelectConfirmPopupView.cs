/*
 * A confirmation popup for one title that asks either to remove it or to set it, then arms
 * GuildSetTitleButton with the id to send and with this popup. Show accepts only InitialData; with
 * any other type SetUI is skipped, but the popup is still shown. Icon, name and detail always
 * describe the title's own master entry.
 */
using System;
using Alice.Model.Guild;
using Alice.View.Common;
using Alice.View.GuildTitle;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildTitleSelectConfirmPopupView : PopupView
    {
        [SerializeField] private GuildTitleView guildTitleView;
        [SerializeField] private Text guildTitleNameValueText;
        [SerializeField] private Text guildTitleDetailValueText;
        [SerializeField] private Text guildTitleSettingConfirmText;
        [SerializeField] private GuildSetTitleButton guildSetTitleButton;
        [SerializeField] private ObjectPartView objectPartView;
        
        /// <summary>
        /// Data carrier passed to Show.
        /// </summary>
        public class InitialData
        {
            public GuildTitleModel guildTitleModel;
        }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns before DoShow, so the popup is not shown at all.
            if (data == null)
            {
                return;
            }

            // Compares the exact generic argument, so a type derived from InitialData would skip
            // SetUI.
            if (typeof(T) == typeof(GuildTitleSelectConfirmPopupView.InitialData))
            {
                // The cast goes through object because a generic T cannot be cast directly to a
                // concrete class.
                var resultData = (GuildTitleSelectConfirmPopupView.InitialData)(object)data;
                SetUI(resultData.guildTitleModel);
            }
            
            DoShow(container, action);
        }
        
        public void SetUI(GuildTitleModel guildTitleModel)
        {
            if (guildTitleModel == null)
            {
                return;
            }

            // A title that is already set gets the removal prompt, and the button gets
            // ResetGuildTitleMstId instead of the title's own id. Otherwise the set prompt is used
            // with GuildTitleMstId.
            if (guildTitleModel.IsSet)
            {
                guildTitleSettingConfirmText.text = "要將以下稱號從公會頁面移除嗎？";
                guildSetTitleButton.Set(guildTitleModel.ResetGuildTitleMstId,this);
            }
            else
            {
                guildTitleSettingConfirmText.text = "要將以下稱號設定在公會頁面嗎？";
                guildSetTitleButton.Set(guildTitleModel.GuildTitleMstModel.GuildTitleMstId,this);
            }

            
            // Uses the title's own master id even in the removal case, so the icon shows the title
            // being removed.
            objectPartView.SetData(102, guildTitleModel.GuildTitleMstModel.GuildTitleMstId, 0);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
            guildTitleNameValueText.text = guildTitleModel.GuildTitleMstModel.Name;
            guildTitleDetailValueText.text = guildTitleModel.GuildTitleMstModel.Detail;
        }
    }
}
