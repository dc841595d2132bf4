/*
 * Button inside a join-conditions search popup. On click it hands the popup's GvG join type, its
 * action type and the popup itself to the guild join information handler.
 */
using Alice.EventHandler.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド加入条件検索ボタンクラス
    /// </summary>
    public class GuildUserConditionsSearchButton : BaseButton<IGuildJoinInformationEventHandler>
    {
        /// <summary>
        /// ギルドに加入条件検索ポップアッププレビューモデル
        /// </summary>
        private UserConditionsSearchPopupParts popupView;

        private void Awake()
        {
            // Found once in Awake on this object or a parent. The button must therefore sit under
            // a UserConditionsSearchPopupParts for Execute to read the popup's values.
            popupView = GetComponentInParent<UserConditionsSearchPopupParts>();
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="controller">ボタンのイベントハンドラ</param>
        public override void Execute(IGuildJoinInformationEventHandler controller)
        {
            controller.OnClickUserSearchByConditionsButton(popupView.GvgJoinType,popupView.ActionType,popupView);
        }
    }
}
