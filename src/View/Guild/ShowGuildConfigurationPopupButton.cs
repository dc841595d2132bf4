/*
 * Button that opens the guild configuration popup by passing a popup name to the configuration
 * handler. The name is serialized and can be replaced at runtime through SetPagePopUpName.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルド設定画面を開くボタン
    /// </summary>
    public class ShowGuildConfigurationPopupButton : BaseButton<IGuildConfigurationEventHandler> 
    {
        /// <summary>
        /// 表示ポップアップ名
        /// </summary>
        [SerializeField]
        protected string pagePopUpName = null;

        /// <summary>
        /// ポップアップ名設定
        /// </summary>
        public void SetPagePopUpName(string _popupName)
        {
            this.pagePopUpName = _popupName;
        }
        
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildConfigurationEventHandler controller)
        {
            // Passes the current name as is, including null when no name has been set.
            controller.OnClickShowConfigurationPopup(pagePopUpName);
        }
    }
}   
