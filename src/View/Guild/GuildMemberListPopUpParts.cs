/*
 * Shows a popup that lists a guild's members: the passed data is cast to a guild model and handed
 * to the member list parts in the hidden-button mode, then the base popup is displayed.
 */
using System;

using Alice.Model;
using Alice.Model.Guild;
using Alice.View.Common;

using UnityEngine;

using static Alice.View.GuildMemberList;

namespace Alice.View.Guild
{
    public class GuildMemberListPopUpParts : PopupView
    {
        [SerializeField] private GuildMemberListParts guildMemberListParts;
        
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // Null data returns before anything is set up, so the popup is not shown.
            if (data == null)
            {
                return;
            }

            // ギルドのモデルを受け取る
            var model = data as GuildModel;
            
            guildMemberListParts.Initialize(GuildMemberList.ViewType.HiddenButton, model);

            base.DoShow(container, action);
        }
    }
}
