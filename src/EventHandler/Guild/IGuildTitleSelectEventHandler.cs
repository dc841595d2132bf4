using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルド設置称号チェック用イベントハンドラ
    /// </summary>
    public interface IGuildTitleSelectEventHandler: IEventSystemHandler
    {
        /// <summary>
        /// ギルド称号設置時の確認用ポップアップのOKボタンをクリック
        /// </summary>
        /// <param name="guildTitleMstId">ギルド称号</param>
        void OnClickGuildSelectTitleConfirmPopupButton(int guildTitleMstId);
    }
}
