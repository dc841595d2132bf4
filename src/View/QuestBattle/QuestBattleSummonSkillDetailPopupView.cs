/*
 * Details a nightmare skill and counts down its effect. Show reads the skill ID, ownership flag
 * and player ID from a QuestBattleConfirmUsedArtPopupParam and displays the popup. It fills the
 * icon, names, duration, range and description through SkillDataInput, then hides every state
 * indicator. When the first battle art has a positive ID and has not ended by server time, Show
 * captures the battle's current time and the art's start and end times. Update then advances that
 * captured time each frame and switches between the ready, playing and ended displays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.AssetBundle.Art;
using Alice.AssetBundle.Card;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.Deck;
using Alice.Model.QuestBattle;
using Alice.View.Common;
using Aries.Common;
using Aries.Http.Util;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.QuestBattle {
  public class QuestBattleSummonSkillDetailPopupView : PopupView {
    /// <summary>
    /// Show
    /// </summary>
    /// <param name="container"></param>
    /// <param name="data"></param>
    /// <param name="action"></param>
    public override void Show<T>(Transform container, T data, Action action = null) {
      // Each cast uses as, so data of another type throws a NullReferenceException here.
      isOwn = (data as QuestBattleConfirmUsedArtPopupParam).isOwn;
      artMstId = (data as QuestBattleConfirmUsedArtPopupParam).artMstId;
      usePlayerID = (data as QuestBattleConfirmUsedArtPopupParam).usePlayerID;
      Show(container, action);
      SkillDataInput();
      artNameText.text = GetNightmareCardNameByArtMstId(artMstId);
      // Resetting the latch makes a reused popup compare against the start time again before
      // switching to playing.
      isArtStart = false;
      affectReady.SetActive(false);
      affectPlaying.SetActive(false);
      affectEnd.SetActive(false);
      // Hides the timer group even if SkillDataInput just showed it for an own skill; Update then
      // sets its visibility every frame from the time fields.
      viewTimeGroup.SetActive(false);
      summonImageBlackMask.SetActive(false);
      var resultData = QuestBattleDataManager.Instance.QuestBattleArt;
      // Only the first entry of the art list is considered.
      var nightmareData = resultData.FirstOrDefault();
      // With no live art, nowTime and both check times keep their earlier values. On a fresh
      // instance all three are DateTime defaults, so Update shows the ended state.
      if (nightmareData.artMstId > 0
          && ServerTime.Now < nightmareData.endTime) {
        // The countdown starts from the battle model's time rather than ServerTime.Now, and
        // compares it with the art's start and end times.
        nowTime = QuestBattleModelRepository.Instance.FindCurrent().Time;
        artStartTimeCheck = nightmareData.startTime;
        artEndTimeCheck = nightmareData.endTime;
      }
    }

    /// <summary>
    /// カードデータ取得
    /// </summary>
    /// <returns></returns>
    private IEnumerable<CardMstModel> GetCardMst() {
      return CardMstModelRepository.Instance.GetAll();
    }

    /// <summary>
    /// 悪夢スキルマスターIDからカード名を取得
    /// </summary>
    /// <param name="artMstId">悪夢スキルマスターID</param>
    /// <returns></returns>
    private string GetNightmareCardNameByArtMstId(int artMstId) {
      var cardMstModels = GetCardMst();
      if (!CollectionUtil.IsNullOrEmpty(cardMstModels)) {
        // The first card whose QuestArtMstId matches is used; no match or no cards gives an empty
        // name.
        var cardMstModel = cardMstModels.FirstOrDefault(x => x.QuestArtMstId == artMstId);
        if (cardMstModel != null) {
          return cardMstModel.Name;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update() {
      // The art counts as live until the locally advanced nowTime reaches the end time.
      if (artEndTimeCheck > nowTime) {
        viewTimeGroup.SetActive(true);
        if (!isArtStart) {
          // Example: start 10:00:30 with nowTime 10:00:00 gives diffTime 30 s, shown as 00:30
          // while the ready indicator is active.
          if (artStartTimeCheck > nowTime) {
            affectReady.SetActive(true);
            affectPlaying.SetActive(false);

            diffTime = artStartTimeCheck - nowTime;
            Debug.LogWarning("Nightmare Buff Ready");
          } else {
            // Latches once the start time is reached, so later frames skip the start comparison
            // and count toward the end.
            isArtStart = true;
            affectReady.SetActive(false);
            affectPlaying.SetActive(true);
            Debug.LogWarning("Nightmare Buff Start");
          }
        } else {
          // Example: end 10:05:00 with nowTime 10:03:55 gives 1 min 5 s, shown as 01:05.
          diffTime = artEndTimeCheck - nowTime;
          affectReady.SetActive(false);
          affectPlaying.SetActive(true);
        }
        // Only the minutes and seconds parts are formatted, each padded to two digits.
        diffTimeString = string.Format("{0:D2}:{1:D2}", diffTime.Minutes, diffTime.Seconds);
        viewTime.text = diffTimeString;
      } else {
        // Reached once nowTime is at or past the end; the log and the state switches repeat every
        // frame after that.
        Debug.LogWarning("Nightmare Buff End");
        summonImageBlackMask.SetActive(true);
        viewTimeGroup.SetActive(false);
        affectReady.SetActive(false);
        affectPlaying.SetActive(false);
        affectEnd.SetActive(true);
      }

      // Time.deltaTime is scaled by Time.timeScale, so a changed time scale speeds up or slows
      // down this local clock and the countdown.
      nowTime = nowTime.AddSeconds(Time.deltaTime);
    }

    /// <summary>
    /// スキルデータ格納
    /// </summary>
    private void SkillDataInput() {
      // Uses the artMstId that Show stored just before calling this method.
      var artData = ArtMstModelRepository.Instance.GetByArtId(artMstId);
      // The icon loads in a coroutine on this object; a null result leaves the previous sprite in
      // place.
      StartCoroutine(ArtAssetLoader.Instance.LoadArtIconSprite(artData.Kind, artData.KindDetail, artData.Attribute,
          artData.ModeType,
          res => {
              if (res != null) { summonImage.sprite = res; }
          }));
      skillNameText.text = "【" + artData.Name + "】";
      TimeSpan timeSpan;
      // Durations below one second, including zero and negatives, show a gray placeholder label
      // instead of a time.
      if (artData.Duration < 1) {
        affectTime.text = "[無]";
        affectTime.color = Color.gray;
      } else {
        // TimeSpan(hours, minutes, seconds): 90 seconds gives "00:01:30", and Substring(4) drops
        // the first four characters to leave "1:30".
        timeSpan = new TimeSpan(0, 0, artData.Duration);
        affectTime.text = timeSpan.ToString().Substring(4);
      }
      // For an own skill, the summoner name comes from the left-side member whose user ID equals
      // usePlayerID.
      if (isOwn) {
        var usePlayerModel = QuestBattleMemberModelRepository.Instance.FindByUserIdAndSide(usePlayerID, Config.Battle.SideType.Lhs);
        usedPlayerName.text = "【召喚者】" + usePlayerModel.Name;
        viewTimeGroup.SetActive(true);
      } else {
        usedPlayerName.text = string.Empty;
        viewTimeGroup.SetActive(false);
      }
      // Each RangeType from 1 to 6 selects a fixed label; any other value leaves rangeTypeText as
      // it was.
      switch (artData.RangeType) {
        case 1:
          rangeTypeText = "敵方全體";
          break;
        case 2:
          rangeTypeText = "我方全體";
          break;
        case 3:
          rangeTypeText = "敵我方全體";
          break;
        case 4:
          rangeTypeText = "能力加成";
          break;
        case 5:
          rangeTypeText = "我方前衛全體";
          break;
        case 6:
          rangeTypeText = "我方後衛全體";
          break;
      }
      // Example: Duration 150 gives 2 minutes and 30 seconds, formatted as 02 and 30 around the
      // unit labels.
      var timeSpanSec = TimeSpan.FromSeconds(artData.Duration);
      skillTargetAndTimeText.text = "効果範圍：" + rangeTypeText + "    有效時間：" + string.Format("{0:D2}分{1:D2}秒", timeSpanSec.Minutes, timeSpanSec.Seconds);
      skillDescriptionText.text = artData.Description;
    }

    #region -Member-

    [SerializeField]
    private DetailPopupFrameSize frameSet;

    [SerializeField]
    private Image summonImage;

    // 尽きた時の覆い隠し
    [SerializeField]
    private GameObject summonImageBlackMask;

    [SerializeField]
    private Image BuffImage;

    [SerializeField]
    private Text usedPlayerName;

    /// <summary>
    /// Holds the countdown text; Update shows it while the art has not ended and hides it
    /// afterwards.
    /// </summary>
    [SerializeField]
    private GameObject viewTimeGroup;

    [SerializeField]
    private Text viewTime;

    [SerializeField]
    private Text affectTime;

    [SerializeField]
    private GameObject affectReady;

    [SerializeField]
    private GameObject affectPlaying;

    [SerializeField]
    private GameObject affectEnd;

    [SerializeField]
    private Text artNameText;

    [SerializeField]
    private Text skillNameText;

    [SerializeField]
    private Text skillTargetAndTimeText;

    [SerializeField]
    private Text skillDescriptionText;

    /// <summary>
    /// Written by the RangeType switch in SkillDataInput and read immediately after it.
    /// </summary>
    private string rangeTypeText;

    private int artMstId;

    private bool isOwn;

    private int usePlayerID;

    // クエストバトル開始から現在までの経過時間
    private DateTime nowTime;

    // 悪夢開始時間
    private DateTime artStartTimeCheck;

    // 悪夢終了時間
    private DateTime artEndTimeCheck;

    private Coroutine countdownCoroutine;

    /// <summary>
    /// Stays false until Update sees nowTime reach the start time; Show resets it on every display.
    /// </summary>
    private bool isArtStart;

    /// <summary>
    /// Time left until the start while ready, or until the end while playing; its value carries
    /// over between frames.
    /// </summary>
    private TimeSpan diffTime;

    private string diffTimeString;

    #endregion
  }
}
