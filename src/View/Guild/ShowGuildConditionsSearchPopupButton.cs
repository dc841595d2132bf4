/*
 * Button that asks the guild search handler to show a condition popup named by pagePopUpName. The
 * name comes from the Inspector or from SetPagePopUpName before the click.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild 
{
    /// <summary>
    /// ギルド条件検索ポップアップ表示ボタンクラス
    /// </summary>
    public class ShowGuildConditionsSearchPopupButton : BaseButton<IGuildSearchEventHandler>
    {
        /// <summary>
        /// 表示ポップアップ名
        /// </summary>
        [SerializeField]
        protected string pagePopUpName = null;

        /// <summary>
        /// Overrides the serialized name. Execute reads whatever value was set last, and null if
        /// neither source set one.
        /// </summary>
        public void SetPagePopUpName(string _popupName)
        {
            this.pagePopUpName = _popupName;
        }

        /// <summary>
        /// ボタン押下時の実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildSearchEventHandler controller)
        {
            controller.OnClickShowConditionPopupButton(pagePopUpName);
        }
    }
}
