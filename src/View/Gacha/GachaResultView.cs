/*
 * Coordinates the gacha result dialogs. It holds the single-pull and all-pull summary views, one
 * rare-card view each for S and SS pulls, the job-release view and the open-all button. Each Show
 * method fills a view before activating it, so the view's OnEnable sees the new data. The Hide
 * methods only deactivate, which runs each view's OnDisable cleanup. automaticModeOn records that
 * open-all was chosen and, while true, keeps the open-all button hidden whatever
 * EnableOpenAllButton is asked.
 */
namespace Alice.View.Gacha
{
    using Alice.Model.Card;
    using Alice.Model.Character;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UniRx;
    using RenvaNix.Core.Common;
    using RenvaNix.Util;

    using Config = Alice.Config;
    using Manager = Alice.Manager;
    using Model = Alice.Model;
    using Controller = Alice.Controller;
    using Data = Alice.Data;
    using Alice.Model.Gacha;
    using Alice.Data.Gacha;
    using Alice.Controller.Gacha;

    /// <summary>
    /// ガチャ結果ダイアログ
    /// </summary>
    public class GachaResultView : MonoBehaviour
    {
        /// <summary>
        /// UIのスパインのレイヤー名
        /// </summary>
        private const string spineUILayer = "MainUI";

        /// <summary>
        /// ガチャ結果（単発）汎用
        /// </summary>
        [SerializeField]
        private GachaOneBookResultView gachaOneBookResultView = null;

        /// <summary>
        /// ガチャ結果（10連）汎用
        /// </summary>
        [SerializeField]
        private GachaOneBookResultView gachaAllBooksResultView = null;

        /// <summary>
        /// ガチャ結果（Sレア引いた時のカード詳細）
        /// </summary>
        [SerializeField]
        private GachaResultRareCardGetView gachaResultSRareCardGetView = null;

        /// <summary>
        /// ガチャ結果（SSレア引いた時のカード詳細）
        /// </summary>
        [SerializeField]
        private GachaResultRareCardGetView gachaResultSSRareCardGetView = null;

        /// <summary>
        /// 職業解放
        /// </summary>
        [SerializeField]
        private Alice.View.Common.ResultJobReleaseView gachaResultJobReleaseView = null;

        /// <summary>
        /// ボタン - 全てひらく
        /// </summary>
        [SerializeField]
        private GameObject openAllView = null;

        /// <summary>
        /// 自動めくりONの状態
        /// true: 全てひらくを選んだ後の状態
        /// </summary>
        private bool automaticModeOn = false;

        /// <summary>
        /// ガチャ結果（単発）を返す
        /// </summary>
        /// <value>ガチャ結果（単発）</value>
        public GachaOneBookResultView GachaOneBookResultView
        {
            get { return gachaOneBookResultView; }
        }

        /// <summary>
        /// ガチャ結果（全発）を返す
        /// </summary>
        /// <value>ガチャ結果（全発）</value>
        public GachaOneBookResultView GachaAllBooksResultView
        {
            get { return gachaAllBooksResultView; }
        }

        /// <summary>
        /// 自動めくりONの状態を返す
        /// </summary>
        /// <value>自動めくりONの状態</value>
        public bool AutomaticModeOn
        {
            get { return automaticModeOn; }
            // Besides OpenAll, this setter is the only place in this class that changes the flag.
            set { automaticModeOn = value; }
        }

        /// <summary>
        /// ガチャ结果界面（单发卡池显示）
        /// </summary>
        /// <param name="gachaMstId">卡池id</param>
        /// <param name="cardMstModel">卡牌资料类</param>
        /// <param name="cardResultImageDictionnary">卡牌图片</param>
        public void ShowOneBookResult(int gachaMstId, CardMstModel cardMstModel, GachaMstContainer gachaMstContainer, GachaAnimationBeforeResultController gachaAnimationBeforeResultController, Dictionary<int, Sprite> cardResultImageDictionnary)
        {
            // The before-result animation controller gets the card and image dictionary first;
            // this class makes no other use of the dictionary.
            gachaAnimationBeforeResultController.SetOneBookResult(cardResultImageDictionnary, cardMstModel);

            // Keeps only bonuses whose record's gachaMstId matches; Where is lazy, so the filter
            // runs when SetUI enumerates it.
            var gachaBonusMstModelList = gachaMstContainer.GachaBonusMstModelList.Where(item => item.gachaBonusMstRecord.gachaMstId == gachaMstId);
            // true selects the single-pull layout; the all-pull call passes false.
            this.gachaOneBookResultView.SetUI(gachaBonusMstModelList, gachaMstContainer, true);
            this.gachaOneBookResultView.SetOneBookResultUI(cardMstModel.Name);
            this.gachaOneBookResultView.gameObject.SetActive(true);
        }

        /// <summary>
        /// ガチャ結果（10連）
        /// </summary>
        /// <param name="gachaMstId">卡池id</param>
        /// <param name="gachaMstContainer">卡池资料</param>
        public void ShowAllBooksResult(int gachaMstId, GachaMstContainer gachaMstContainer)
        {
            var gachaBonusMstModelList = gachaMstContainer.GachaBonusMstModelList.Where(item => item.gachaBonusMstRecord.gachaMstId == gachaMstId);
            // With no matching bonuses, the border and bonus steps are skipped, but OK is still
            // enabled and the view is still shown.
            if (!CollectionUtil.IsNullOrEmpty(gachaBonusMstModelList))
            {
                // One border is added before the bonus content and one after it.
                this.gachaAllBooksResultView.AddBorder();
                this.gachaAllBooksResultView.SetUI(gachaBonusMstModelList, gachaMstContainer, false);
                this.gachaAllBooksResultView.AddBorder();
            }
            this.gachaAllBooksResultView.EnableOkButton();
            this.gachaAllBooksResultView.gameObject.SetActive(true);
        }
        
        /// <summary>
        /// レアカード引いた時の卡牌结果表示处理
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="cardSprite">表示するカードイメージ</param>
        /// <param name="view">ガチャ結果（Sレア引いた時のカード詳細）とガチャ結果（SSレア引いた時のカード詳細）</param>
        private void ShowRareCardResult(CardMstModel cardMstModel, Sprite cardSprite, GachaDetailLogRecord gachaRecord, GachaResultRareCardGetView view)
        {
            // SetUI runs first so the view's OnEnable finds the card and plays the S or SS sound.
            view.SetUI(cardMstModel, cardSprite, gachaRecord);
            view.gameObject.SetActive(true);
        }

        /// <summary>
        /// Sレア引いた時の卡牌结果表示处理
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="cardSprite">表示するカードイメージ</param>
        public void ShowSRareCardResult(CardMstModel cardMstModel, Sprite cardSprite, GachaDetailLogRecord gachaRecord)
        {
            this.ShowRareCardResult(cardMstModel, cardSprite, gachaRecord, this.gachaResultSRareCardGetView);
        }

        /// <summary>
        /// SSレア引いた時の卡牌结果表示处理
        /// </summary>
        /// <param name="cardMstModel">取得したカード詳細</param>
        /// <param name="cardSprite">表示するカードイメージ</param>
        public void ShowSSRareCardResult(CardMstModel cardMstModel, Sprite cardSprite, GachaDetailLogRecord gachaRecord)
        {
            this.ShowRareCardResult(cardMstModel, cardSprite, gachaRecord, this.gachaResultSSRareCardGetView);
        }

        /// <summary>
        /// ガチャ結果（レアカード）を非表示にする
        /// </summary>
        public void HideRareCardResult()
        {
            // Both views are hidden even if only one was shown; each OnDisable resets its own
            // parts.
            this.gachaResultSRareCardGetView.gameObject.SetActive(false);
            this.gachaResultSSRareCardGetView.gameObject.SetActive(false);
        }

        /// <summary>
        /// 职业解放界面表示
        /// </summary>
        /// <param name="cardMstModel">卡牌资料类</param>
        /// <param name="characterModel">人物资料类</param>
        public void ShowJobReleaseResult(CardMstModel cardMstModel, CharacterModel characterModel, GachaDetailLogRecord gachaRecord)
        {
            // Passes "MainUI" instead of ResultJobReleaseView's "PopupUI" default, and the view
            // keeps this layer for later calls.
            gachaResultJobReleaseView.SetUI(cardMstModel, characterModel, spineUILayer);
            gachaResultJobReleaseView.SetGachaDetailLogRecord(gachaRecord);
            // Activating last starts the job-release sound and the one-second OK delay in that
            // view.
            gachaResultJobReleaseView.gameObject.SetActive(true);
        }

        /// <summary>
        /// 職業解放結果を非表示にする
        /// </summary>
        public void HideJobReleaseResult()
        {
            // Deactivation runs that view's OnDisable, which destroys the character spine.
            gachaResultJobReleaseView.gameObject.SetActive(false);
        }

        /// <summary>
        /// 全てひらくボタンを表示する
        /// </summary>
        /// <param name="enable">ボタンを表示するならtrue</param>
        public void EnableOpenAllButton(bool enable)
        {
            // Automatic mode wins: for example, enable true with automaticModeOn true still hides
            // the button.
            if (this.automaticModeOn)
            {
                this.openAllView.gameObject.SetActive(false);
            }
            else
            {
                this.openAllView.gameObject.SetActive(enable);
            }
        }

        /// <summary>
        /// 全て開く
        /// </summary>
        public void OpenAll()
        {
            // The flag is set first so the call below takes the automatic branch; it stays true
            // until changed through AutomaticModeOn.
            this.automaticModeOn = true;
            EnableOpenAllButton(false);
        }
    }
}
