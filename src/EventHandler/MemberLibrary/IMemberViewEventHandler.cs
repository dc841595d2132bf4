using UnityEngine.EventSystems;

namespace Alice.EventHandler.MemberLibrary
{
    /// <summary>
    /// メンバー一行のイベントハンドラ
    /// </summary>
    public interface IMemberViewEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// メンバーに押したタイミング
        /// </summary>
        /// <param name="pridelorMemberMstId">AKBメンバーマスタID</param>
        void OnClickMember(int pridelorMemberMstId);
    }
}
