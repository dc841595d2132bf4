/*
 * Button that asks the guild join information handler to show a condition popup. The popup's name
 * is serialized or set through SetPagePopUpName before the click.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルド加入条件検索ポップアップ表示ボタンクラス
    /// </summary>
    public class ShowGuildUserConditionsSearchPopupButton : BaseButton<IGuildJoinInformationEventHandler>
    {
        /// <summary>
        /// 表示ポップアップ名
        /// </summary>
        [SerializeField]
        protected string pagePopUpName = null;

        /// <summary>
        /// Replaces the serialized popup name. Execute reads the latest value at click time.
        /// </summary>
        public void SetPagePopUpName(string _popupName)
        {
            this.pagePopUpName = _popupName;
        }
		
        /// <summary>
        /// ボタン押下時の実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildJoinInformationEventHandler controller)
        {
            controller.OnClickShowConditionPopupButton(pagePopUpName);
        }
    }
}
