using Alice.Model.Banner;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.MyPage
{
    /// <summary>
    /// マイページのイベントハンドラ
    /// </summary>
    public interface IMyPageEventHandler : IEventSystemHandler
    {
        /// <summary>
        /// プロフィールボタン押下
        /// </summary>
        void OnProfileButtonClicked();
        
        /// <summary>
        /// クリーンナップボタン「資金無し」押下
        /// </summary>
        void OnCleaningButtonClicked();

        /// <summary>
        /// クリーンナップボタン「クリーンメンテナンス券使用押下
        /// </summary>
        void OnUseCleaningTicketButtonClicked(int itemMstId);

        /// <summary>
        /// ギルドランキングボタン押下
        /// </summary>
        void OnMyGuildRankingButtonClicked();

        /// <summary>
        /// バナーボタン押下
        /// </summary>
        /// <param name="bannerDataModel">バナーデータモデル</param>
        void OnBanner(BannerDataModel bannerDataModel);

        /// <summary>
        /// ギルド対戦ボタン押下
        /// </summary>
        void OnGvgButtonClicked();

        /// <summary>
        /// クエストボタン押下
        /// </summary>
        void OnQuestButtonClicked();

        /// <summary>
        /// キャンペーンボタン押下
        /// </summary>
        void OnCamPaignButtonClicked();

        /// <summary>
        /// 声優を見るボタン押下
        /// </summary>
        void OnCharacterVoiceButtonClicked();
    }
}
