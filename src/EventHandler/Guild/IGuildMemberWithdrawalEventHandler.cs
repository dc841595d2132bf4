using UnityEngine.EventSystems;

namespace Alice.EventHandler.Guild
{
    /// <summary>
    /// ギルドメンバー脱退のイベントハンドラ
    /// </summary>
    public interface IGuildMemberWithdrawalEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 脱退
        /// </summary>
        void OnClickWithdrawal();
    }
}
