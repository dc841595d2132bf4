using Alice.View.Guild;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    //ギルド設定ハンドラ
    public interface IGuildConfigurationEventHandler : IEventSystemHandler
    {
        //設定画面表示
        void OnClickShowConfigurationPopup(string pagePopUpName);

        //基本設定変更
        void OnClickChangeBasicConfigurationButton(string guildName, string guildDescription, int[] gvgTypeArray, BasicConfigurationPopupParts popupView);

        //募集条件設定変更
        void OnClickChangeSubscriptionConfigurationButton(bool isAutoAccept, bool isRecruit, int[] actionArray, int powerType, int joinType, int styleType, string subscriptionComment, SubScriptionConfigurationPopupParts popupView);

        //GVG進攻コメント画面表示
        void OnClickShowGvgPushCallCommentPopup(string pagePopUpName);

        //GVG進攻コメント表示
        void OnClickSetGvgPushCallComment(string comment, GvgPushCallConfigurationPopupParts popupView);
        
        //ギルド称号選択
        void OnClickGuildTitleSelectButton();
    }
}
