using System;
using Alice.Data.Card;
using Alice.Data.Gacha;
using Alice.Model.Card;
using Alice.Model.Gacha;
using Alice.View.Common;
using Alice.View.Gacha;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Gacha
{
    /// <summary>
    /// Covers every tap on the gacha screens: banners, draws, rates, results and links.
    /// </summary>
    public interface IGachaEventHandler : IEventSystemHandler
    {
        /// <summary> バナー（ガチャ詳細へ遷移する）のクリックイベント </summary>
        void OnGachaBannerClick(GachaBannerView gachaBannerView);

        /// <summary> バナー（ガチャリストへ遷移する）の戻るボタンのクリックイベント </summary>
        void OnGachaPickupReturnButtonClick();

        /// <summary> ガチャを回すボタンのクリックイベント </summary>
        void OnGachaButtonClick(GachaMstModel gachaMstModel, int remainingCount);

        /// <summary> ガチャを回すボタンのクリック後、Okボタンのクリックイベント </summary>
        void OnGachaButtonConfirmClick(GachaMstModel gachaMstModel, PopupView popupView);

        /// <summary> ガチャを回すボタンのクリック後、cancel（戻る）ボタンのクリックイベント </summary>
        void OnGachaPickupPopupCancelButtonClick();

        /// <summary> 排出率を開くボタンのクリックイベント </summary>
        void OnGachaRateButtonClick(int gachaSeriesId);

        /// <summary> 詳細ボタンのクリックイベント </summary>
        void OnGachaDetailButtonClick(GachaMainView gachaMainView);

        /// <summary> ショップボタンのクリックイベント </summary>
        void OnGachaShopButtonClick();

        /// <summary> 特定商取引法に基づく表記へのリンク遷移のクリックイベント </summary>
        void OnGachaLegalButtonClick();

        /// <summary> 法律/利用規約等遷移ボタンのクリックイベント </summary>
        void OnGachaContractButtonClick();

        /// <summary> ガチャ詳細内のリンクをクリックしたら遷移するためのクリックイベント </summary>
        void OnGachaDetailButtonClick(string url);

        /// <summary> 会話のスキップボタンのクリックイベント </summary>
        void OnGachaConversationSkipButtonClick();

        /// <summary> ガチャ結果（本単の場合）の会話が終了後、ガチャ結果表示ボタンのクリックイベント </summary>
        void OnGachaOneBookResultConfirmClick();
        
        /// <summary> レア進化作成のガチャ結果画面後にジョブ解放確認OKボタンのクリックイベント </summary>
        void OnGachaRareCardGetConfirmClick(CardMstModel cardMstModel, GachaDetailLogRecord gachaRecord, Action nightmareDestroyCallback);

        /// <summary> ガチャ結果詳細ボタンのクリックイベント </summary>
        void OnGachaResultDetailButtonClick(GachaCardResultView gachaCardResultView);

        /// <summary> ガチャ結果、本を開くボタンのクリックイベント </summary>
        void OnGachaResultOpenBookButtonClick(GachaCardResultView gachaCardResultView);
        
        /// <summary> オールブックス抽選終了ボタンのクリックイベント</summary>
        void OnGachaAllBooksResultConfirmClick();
        
        /// <summary> オールブックス　自動ページめくり OKボタンのクリックイベント</summary>
        void OnGachaAllBooksAutomaticOpenConfirmClick();

        /// <summary>
        /// プロモーションコードADコンバートURLを開く
        /// </summary>
        /// <param name="androidUrl">Androidコンバート用URL</param>
        /// <param name="iosUrl">iosコンバート用URL</param>
        void OnOpenPromotionUrl(string androidUrl, string iosUrl);
    }
}
