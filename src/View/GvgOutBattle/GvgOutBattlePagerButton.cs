using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;

namespace Alice.View.GvgOutBattle {
    /// <summary>
    /// ギルド戦ページャーボタンを制御するクラス
    /// </summary>
    public class GvgOutBattlePagerButton : BaseButton<IGvgOutBattleResultEventHandler> {
        #region フィールド

        /// <summary>
        /// 表示するポップアップビュー
        /// </summary>
        private PopupView popupView;

        /// <summary>
        /// ページャー
        /// </summary>
        [SerializeField]
        private Pager pager;
        #endregion

        #region プロパティ
        /// <summary>
        /// The value set in the inspector selects which page move this button asks the controller
        /// for.
        /// </summary>
        public enum Pager {
            Next,   //進む
            Prev,   //戻る
            First,  //初めのページ
            Last,   //最後のページ
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="gvgBattleLogPopup">GVG対抗戦ログポプアップ</param>
        public void Init(GvgBattleLogPopupView gvgBattleLogPopup) { }
        /// <summary>
        /// Awakeイベント処理
        /// 親のPopupViewを取得する
        /// </summary>
        private void Awake()
        {
            // Looks up the parent popup once at Awake, so the button must sit under a PopupView
            // when it wakes.
            popupView = GetComponentInParent<PopupView>();
        }

        /// <summary>
        /// ページャー処理を実行する
        /// </summary>
        /// <param name="controller">ギルド対抗戦用コントローラー</param>
        //ボタンが押された時に呼ばれる
        public override void Execute(IGvgOutBattleResultEventHandler controller)
        {
            // Passes the parent popup and this button's page move to the controller.
            controller.OnPager(popupView, pager);
        }
        #endregion
    }
}
