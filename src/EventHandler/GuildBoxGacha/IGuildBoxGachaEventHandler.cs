using UnityEngine.EventSystems;

namespace Alice.EventHandler.GuildBoxGacha
{
    /// <summary>
    /// ギルドボックスガチャ内のイベントハンドラー
    /// </summary>
    public interface IGuildBoxGachaEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// 回数カウント報酬受取ボタン押下
        /// </summary>
        void OnGachaCountRewardButtonClick();
        
        /// <summary>
        /// ガチャポップアップのOKボタン押下
        /// </summary>
        void OnGachaPopupOkButtonClick();
        
        /// <summary>
        /// ガチャポップアップのCancelボタン押下
        /// </summary>
        void OnGachaPopupCancelButtonClick();

        /// <summary>
        /// ガチャ結果画面の戻るボタン押下
        /// </summary>
        void OnGachaResultReturnButtonClick();

        /// <summary>
        /// ガチャ結果画面の受け取るボタン押下
        /// </summary>
        void OnGachaResultGetButtonClick();

        /// <summary>
        /// ギルドボックスガチャ受け取り確認ポップアップのOKボタン押下
        /// </summary>
        void OnGuildBoxGachaConfirmPopupOkButtonClick();

        /// <summary>
        /// ギルドボックスガチャ受け取り完了ポップアップのOKボタン押下
        /// </summary>
        void OnGuildBoxGachaCompletePopupOkButtonClick();
        
        /// <summary>
        /// ガチャ結果詳細の閉じるボタン押下
        /// </summary>
        void OnGachaResultOkButtonClick();

        /// <summary>
        /// ガチャ詳細ボタン押下
        /// </summary>
        void OnGachaDetailButtonClick();

        /// <summary>
        /// ガチャ詳細閉じるボタン押下
        /// </summary>
        void OnGachaDetailCloseButtonClick();

        /// <summary>
        /// ガチャ内容一覧ボタン押下
        /// </summary>
        void OnGachaContentListButtonClick();
        
        /// <summary>
        /// ガチャ動画タップ時の処理
        /// </summary>
        void OnGuildBoxGachaOpeningMovieClick();
        
        /// <summary>
        /// ガチャ動画スキップ
        /// </summary>
        void SkipMovie();
    }
}
