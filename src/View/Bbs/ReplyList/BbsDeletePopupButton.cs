/*
 * Button that asks the IBbsDeletePopupEventHandler to open the delete popup for the id last given
 * to SetId; before any SetId call that id is 0.
 */
using Alice.EventHandler.Bbs;
using Alice.View.Common;

namespace Alice.View.Bbs.ReplyList
{
    /// <summary>
    /// 掲示板 書き込み削除ポップアップ表示 ボタンクラス
    /// </summary>
    public class BbsDeletePopupButton : BaseButton<IBbsDeletePopupEventHandler>
    {
        private int id;

        public void SetId(int id)
        {
            this.id = id;
        }

        public override void Execute(IBbsDeletePopupEventHandler controller)
        {
            controller.OnOpenDeletePopup(id);
        }
    }
}
