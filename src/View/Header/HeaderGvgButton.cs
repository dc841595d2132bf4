/*
 * Drives the header's guild-battle button. SetData caches the server's battle status, its wait
 * flag, the grand-colosseum flag and the player's own guild model. SetUI then turns these into one
 * of four button states once the mini-tutorial data has loaded, so SetData has to run first.
 * SetButtonViewByCurrentGvgButtonStatus swaps the sprite, text colour and visible parts, then
 * restarts the countdown. Every countdown start goes through
 * SetRemainTimeByCurrentGvgButtonStatus, which stops the stored handle first, so at most one
 * countdown writes the time texts at once.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Header;
using Alice.Model.GvgBattle;
using UnityEngine;
using Aries.Common;
using Alice.Model.Guild;
using AG.Protocol;
using System.Collections;
using Alice.ControllerExtension.Tutorial;
using Alice.Model.Tutorial;
using Alice.Config;
using Alice.Net.Http.GvgOutBattle;
using Alice.View.Common;
using UnityEngine.UI;

namespace Alice.View.Header
{
    /// <summary>
    /// ヘッダー上GVBボタンのView
    /// </summary>
    public class HeaderGvgButton : BaseButton<IHeaderEventHandler>
    {
        /// <summary>
        /// 1時間を秒数に変換した時の数値
        /// </summary>
        private const int OneHour = 3600;

        /// <summary>
        /// 1分を秒数に変換した時の数値
        /// </summary>
        private const int OneMinute = 60;

        /// <summary>
        /// 対戦を行えない時間
        /// </summary>
        private const int WaitTime = 180;

        /// <summary>
        /// Image whose sprite shows the state; its GameObject must also carry a Button, which is
        /// made non-interactable only in the guildNotAvailable state.
        /// </summary>
        [SerializeField]
        private Image buttonImage;
        [SerializeField]
        private Sprite guildNotAvailableSprite;
        [SerializeField]
        private Sprite notInBattleSprite;
        /// <summary>
        /// Sprite used for the waitTime state.
        /// </summary>
        [SerializeField]
        private Sprite threeMinutesAgoSprite;
        [SerializeField]
        private Sprite inBattleSprite;
        /// <summary>
        /// Shown only in the inBattle state, and only once the Mypage mini tutorial is finished.
        /// </summary>
        [SerializeField]
        private GameObject inBattleParts;
        /// <summary>
        /// Only ExecuteGvgUnblockAnime touches this object in this class, and only to switch it on.
        /// </summary>
        [SerializeField]
        private GameObject gvgUnblockAnimeObj;
        /// <summary>
        /// Text for the normal and waitTime countdowns, formatted with hours; its colour is what
        /// marks waitTime.
        /// </summary>
        [SerializeField]
        private GameObject timeTextObj;
        /// <summary>
        /// Receives the inBattle countdown, formatted without hours.
        /// </summary>
        [SerializeField]
        private GameObject timeTextObjForInBattle;

        /// <summary>
        /// Null until SetData runs; supplies both countdown lengths and the in-battle flag used for
        /// status values SetUI does not list.
        /// </summary>
        private GuildModel guildModel;
        /// <summary>
        /// Forced to notOpen by SetData when the arena button is closed.
        /// </summary>
        private GvgBattleStatus gvgBattleStatus;
        /// <summary>
        /// Only compared with 0: zero keeps the normal or inBattle state, any other value selects
        /// waitTime.
        /// </summary>
        private int isBattleWaitTime;

        /// <summary>
        /// リメインタイムのコルーチン
        /// </summary>
        private Coroutine remainTimeCoroutine;

        /// <summary>
        /// 現在のボタンの状態
        /// </summary>
        private CurrentGvgButtonStatus currentGvgButtonStatus;

        /// <summary>
        /// 一般/グランド
        /// 一般：0 グランド:１
        /// </summary>
        public int IsGrandColosseum { get; private set; }

        /// <summary>
        /// Reapplies the stored data each time the object becomes active. Unity stops an object's
        /// coroutines when it is deactivated, so the view and countdown have to be started again here.
        /// </summary>
        private void OnEnable()
        {
            // A non-null guildModel means SetData has run, so the whole state can be recomputed
            // instead of only restarting the countdown.
            if (this.guildModel != null)
            {
                this.SetUI();
            }
            else
            {
                this.SetRemainTimeByCurrentGvgButtonStatus(this.currentGvgButtonStatus);
            }
        }

        /// <summary>
        /// データやステータスを格納
        /// </summary>
        /// <param name="gvgParamsRes">GVBのデータ</param>
        public void SetData(GetGvgViewParamsRes gvgParamsRes)
        {
            // The countdowns later read this model's remaining times, each taken as a fixed value
            // at the moment its countdown starts.
            this.guildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();

            var openState = AriesSingleton<GameButtonDataModel>.GetInstance().GetOpenStateById(GameButtonType.ArenaType);
            // SetUI rechecks the same open flag, so while it stays closed this forced notOpen is
            // seen through GetGvgBattleStatus rather than on the button.
            this.gvgBattleStatus = openState ? (GvgBattleStatus)gvgParamsRes.status : GvgBattleStatus.notOpen;
            this.isBattleWaitTime = gvgParamsRes.isBattleWaitTime;
            this.IsGrandColosseum = gvgParamsRes.isGrandColosseum;
        }

        /// <summary>
        /// ボタンの表示を行う
        /// </summary>
        public void SetUI()
        {
            // StartCoroutine cannot run on an inactive object, so an inactive button is left
            // unchanged and OnEnable repeats this when it becomes active.
            if (gameObject.activeInHierarchy == true)
            {
                // The state is chosen inside this callback after the mini-tutorial data arrives,
                // so the button changes asynchronously, not before SetUI returns.
                this.StartCoroutine(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData(miniTutorialModel =>
                {
                    // Both the guild feature being released and the arena button being open are
                    // required; either one missing locks the button as guildNotAvailable.
                    if (miniTutorialModel.HasGuildReleased == true
                        && AriesSingleton<GameButtonDataModel>.GetInstance().GetOpenStateById(GameButtonType.ArenaType) == true)
                    {
                        switch (this.gvgBattleStatus)
                        {
                            case GvgBattleStatus.notOpen:
                                this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.normal);
                                break;
                            case GvgBattleStatus.matching:
                                // While matching, a zero wait flag keeps the normal state and any
                                // other value shows waitTime.
                                if (this.isBattleWaitTime == 0)
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.normal);
                                }
                                else
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.waitTime);
                                }
                                break;
                            case GvgBattleStatus.open:
                                this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.inBattle);
                                break;
                            case GvgBattleStatus.openButNotMatching:
                                // Here the battle is open, so without the wait flag the button
                                // shows inBattle rather than normal; userNoMatching below follows
                                // the same rule.
                                if (this.isBattleWaitTime == 0)
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.inBattle);
                                }
                                else
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.waitTime);
                                }
                                break;
                            case GvgBattleStatus.userNoMatching:
                                if (this.isBattleWaitTime == 0)
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.inBattle);
                                }
                                else
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.waitTime);
                                }
                                break;
                            default:
                                // Status values not listed above fall back to the guild model's
                                // own flag, so guildModel must already be set when this branch
                                // runs.
                                if (this.guildModel.isInBattleForIsNotAffiliation == true)
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.inBattle);
                                }
                                else
                                {
                                    this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.normal);
                                }
                                break;
                        }
                    }
                    else
                    {
                        this.SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus.guildNotAvailable);
                    }
                }));
            }
        }

        /// <summary>
        /// クリック時にイベント処理を行う
        /// </summary>
        /// <param name="controller">Controller</param>
        public override void Execute(IHeaderEventHandler controller)
        {
            controller.OnHeaderGvgButtonClicked();
        }

        /// <summary>
        /// ボタンの表示を行う
        /// </summary>
        /// <param name="status">現在のボタンの状態</param>
        private void SetButtonViewByCurrentGvgButtonStatus(CurrentGvgButtonStatus status)
        {
            // Stored first so GetCurrentGvgButtonStatus, OnEnable and ExecuteGvgUnblockAnime see
            // the latest state.
            this.currentGvgButtonStatus = status;

            // Only guildNotAvailable disables clicks; before the Mypage tutorial is done the
            // locked sprite is drawn, but the other states stay clickable.
            this.buttonImage.gameObject.GetComponent<Button>().interactable = (this.currentGvgButtonStatus == CurrentGvgButtonStatus.guildNotAvailable) ? false : true;

            // Until the Mypage mini tutorial is finished, every state is drawn with the locked
            // sprite and without the time text or battle parts.
            if (MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.MypageTutorial))
            {
                // The hour-format time text is visible in the normal and waitTime states only.
                this.timeTextObj.SetActive(status != CurrentGvgButtonStatus.guildNotAvailable && status != CurrentGvgButtonStatus.inBattle);
                this.inBattleParts.SetActive(status == CurrentGvgButtonStatus.inBattle);

                Color newColor;

                // Every state other than waitTime resets the text to white, so a waitTime colour
                // does not carry over into the next state.
                if (status == CurrentGvgButtonStatus.waitTime)
                {
                    ColorUtility.TryParseHtmlString("#ff4800ff", out newColor);
                    this.timeTextObj.GetComponent<Text>().color = newColor;
                }
                else
                {
                    ColorUtility.TryParseHtmlString("#FFFFFFFF", out newColor);
                    this.timeTextObj.GetComponent<Text>().color = newColor;
                }

                switch (status)
                {
                    case CurrentGvgButtonStatus.guildNotAvailable:
                        this.buttonImage.sprite = this.guildNotAvailableSprite;
                        break;

                    case CurrentGvgButtonStatus.normal:
                        this.buttonImage.sprite = this.notInBattleSprite;
                        break;

                    case CurrentGvgButtonStatus.waitTime:
                        this.buttonImage.sprite = this.threeMinutesAgoSprite;
                        break;

                    case CurrentGvgButtonStatus.inBattle:
                        this.buttonImage.sprite = this.inBattleSprite;
                        break;
                }
            }
            else
            {
                this.buttonImage.sprite = this.guildNotAvailableSprite;
                this.timeTextObj.SetActive(false);
                this.inBattleParts.SetActive(false);
            }

            // Runs in both branches, so the countdown restarts even while the button is drawn as
            // locked; guildNotAvailable only stops it.
            this.SetRemainTimeByCurrentGvgButtonStatus(status);
        }

        /// <summary>
        /// ボタンの状態で残り時間の表示を行う
        /// </summary>
        /// <param name="status">現在のボタンの状態</param>
        private void SetRemainTimeByCurrentGvgButtonStatus(CurrentGvgButtonStatus status)
        {
            // Stopping the previous handle first keeps one loop per text; otherwise two loops
            // would overwrite each other's value every second.
            if (this.remainTimeCoroutine != null)
            {
                this.StopCoroutine(this.remainTimeCoroutine);
                this.remainTimeCoroutine = null;
            }

            // guildNotAvailable matches no case, so it starts nothing and the countdown stays
            // stopped.
            switch (status)
            {
                case CurrentGvgButtonStatus.normal:
                    // Normal and waitTime both count down the time until the next battle on the
                    // hour-format text.
                    this.remainTimeCoroutine = this.StartCoroutine(this.CountDownRemainTimeForNormal(this.guildModel.RemainTimeUntilNextBattle));
                    break;

                case CurrentGvgButtonStatus.waitTime:
                    this.remainTimeCoroutine = this.StartCoroutine(this.CountDownRemainTimeForWaitTime(this.guildModel.RemainTimeUntilNextBattle));
                    break;

                case CurrentGvgButtonStatus.inBattle:
                    // InBattle counts down the time left in the current battle instead.
                    this.remainTimeCoroutine = this.StartCoroutine(this.CountDownRemainTimeForInBattle(this.guildModel.RemainTimeToFinishGvg));
                    break;
            }
        }

        /// <summary>
        /// Normal状態に残り時間の表示を行う
        /// </summary>
        /// <param name="remainTime">残り時間</param>
        /// <returns>Coroutine</returns>
        private IEnumerator CountDownRemainTimeForNormal(int remainTime)
        {
            // StartCoroutine runs this body up to the first yield before it returns, while the
            // caller has just cleared the field, so the check passes on that path; it ends the run
            // only if the field still holds another handle.
            if (this.remainTimeCoroutine != null)
            {
                yield break;
            }

            // Counts down to 0 inclusive, one step per second of scaled time: a start of 2 shows
            // 2, then 1, then 0, and stops with 0:00:00 displayed. A negative start shows nothing.
            while (remainTime >= 0)
            {
                this.timeTextObj.GetComponent<Text>().text = this.ReturnRemainTimeString(remainTime);
                yield return new WaitForSeconds(1);
                remainTime--;
            }
        }

        /// <summary>
        /// WaitTimeに残り時間の表示を行う
        /// </summary>
        /// <param name="remainTime">残り時間</param>
        /// <returns>Coroutine</returns>
        private IEnumerator CountDownRemainTimeForWaitTime(int remainTime)
        {
            // Same loop as the normal countdown; only the colour set for waitTime tells the two
            // apart on screen.
            if (this.remainTimeCoroutine != null)
            {
                yield break;
            }

            while (remainTime >= 0)
            {
                this.timeTextObj.GetComponent<Text>().text = this.ReturnRemainTimeString(remainTime);
                yield return new WaitForSeconds(1);
                remainTime--;
            }
        }

        /// <summary>
        /// InBattle状態に残り時間の表示を行う
        /// </summary>
        /// <param name="remainTime">残り時間</param>
        /// <returns>Coroutine</returns>
        private IEnumerator CountDownRemainTimeForInBattle(int remainTime)
        {
            if (this.remainTimeCoroutine != null)
            {
                yield break;
            }

            // Writes to the in-battle text without hours, e.g. 125 is shown as 2:05.
            while (remainTime >= 0)
            {
                this.timeTextObjForInBattle.GetComponent<Text>().text = this.ReturnRemainTimeString(remainTime, false);
                yield return new WaitForSeconds(1);
                remainTime--;
            }
        }

        /// <summary>
        /// 残り時間を指定の規則のフォーマットに変換して賞してくれる
        /// </summary>
        /// <param name="remainTime">残り時間</param>
        /// <param name="showHour">時間表示するかどうか</param>
        /// <returns>残り時間</returns>
        private string ReturnRemainTimeString(double remainTime, bool showHour = true)
        {
            int hour = 0;
            int minute = 0;
            int second = 0;

            // Example: 3725 gives hour 1, leaving 125; then minute 2, leaving 5 seconds; the
            // result is 1:02:05.
            if (remainTime >= OneHour)  //残り時間が1時間超えていたら
            {
                hour = (int)System.Math.Floor(remainTime / OneHour);  //時数を出す。
            }

            remainTime -= (hour * OneHour);  //時数を引いて端数出す。

            if (remainTime >= OneMinute)  //残り時間が1分超えていたら
            {
                minute = (int)System.Math.Floor(remainTime / OneMinute);  //分数を出す。
            }

            remainTime -= (minute * OneMinute);  //分数を引いて端数出す。

            // The cast drops any fractional part of the remaining seconds.
            second = (int)remainTime; //残った分はどう足掻いても秒になる。

            var time = string.Empty;

            if (showHour)
            {
                time = string.Format("{0}:{1:D2}:{2:D2}", hour, minute, second);  //出力を X:XX:XX に整形。
            }
            else
            {
                // Hours are dropped, not folded into minutes, so 3725 shows 2:05; in this class
                // only the in-battle countdown uses this form.
                time = string.Format("{0}:{1:D2}", minute, second);  //出力を X:XX に整形。
            }

            return time;
        }

        /// <summary>
        /// 現在のボタンの状態を返す
        /// </summary>
        /// <returns>現在のボタンの状態</returns>
        public CurrentGvgButtonStatus GetCurrentGvgButtonStatus()
        {
            return this.currentGvgButtonStatus;
        }

        /// <summary>
        /// GVBの試合状態を返す
        /// </summary>
        /// <returns>GVBの状態</returns>
        public GvgBattleStatus GetGvgBattleStatus()
        {
            return this.gvgBattleStatus;
        }

        /// <summary>
        /// GVBのボタンのロックを解除するアニメーションを行う
        /// </summary>
        /// <returns>Coroutine</returns>
        public IEnumerator ExecuteGvgUnblockAnime()
        {
            // Must be run as a coroutine. After half a second it shows the unlock object and
            // redraws the stored state, which also restarts that state's countdown.
            yield return new WaitForSeconds(0.5f);
            this.gvgUnblockAnimeObj.SetActive(true);
            this.SetButtonViewByCurrentGvgButtonStatus(this.currentGvgButtonStatus);
        }
    }
}
