/*
 * Declares one parameterless callback for resetting the account through Unity's event system.
 */
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Login
{
    /// <summary>
    /// アカウントリセットイベントのハンドラ
    /// </summary>
    public interface IResetAccountEventHandler : IEventSystemHandler
    {
        void OnResetAccount();
    }
}
