/*
 * Popup describing a summon art used by a guild. Show unpacks a GvgBattleConfirmUsedArtPopupParam,
 * fills in the icon and texts, and reads the guild's art start and end times when the art is
 * playing or being prepared. Update then moves a local clock forward by frame time, switches
 * between ready, playing and ended, and shows an mm:ss countdown to the start or to the end. The
 * countdown group is shown only when the viewer owns the art.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Common;
using Alice.Model.Art;
using Alice.Model.Card;
using Alice.Model.GvgBattle;
using Alice.View.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.GvgBattle
{
    public class GvgBattleSummonSkillDetailPopupView : PopupView
    {

        [SerializeField] private DetailPopupFrameSize frameSet;
        [SerializeField] Image summonImage;
        [SerializeField] GameObject summonImageBlackMask;
        [SerializeField] Image BuffImage;
        [SerializeField] Text usedPlayerName;
        [SerializeField] GameObject viewTimeGroup;
        [SerializeField] Text viewTime;
        [SerializeField] Text affectTime;
        [SerializeField] GameObject affectReady;
        [SerializeField] GameObject affectPlaying;
        [SerializeField] GameObject affectEnd;
        [SerializeField] Text artNameText;
        [SerializeField] Text skillNameText;
        [SerializeField] Text skillTargetAndTimeText;
        [SerializeField] Text skillDescriptionText;

        string rangeTypeText = string.Empty;

        int artMstId;
        bool isOwn;
        int usePlayerID;
        int guildID;

        private DateTime nowTime;        //現在時刻
        private DateTime artStartTimeCheck;
        private DateTime artEndTimeCheck;    //終了時刻

        private Coroutine countdownCoroutine = null;
        bool isArtStart = false;

        TimeSpan diffTime;
        string diffTimeString;

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // data must be a GvgBattleConfirmUsedArtPopupParam. Any other type makes the as-cast
            // null and the field read throws NullReferenceException.
            this.isOwn = (data as GvgBattleConfirmUsedArtPopupParam).isOwn;

            this.artMstId = (data as GvgBattleConfirmUsedArtPopupParam).artMstId;

            this.usePlayerID = (data as GvgBattleConfirmUsedArtPopupParam).usePlayerID;

            this.guildID = (data as GvgBattleConfirmUsedArtPopupParam).guildID;

            // The base popup is shown first, and the art and skill texts are filled in afterwards.
            this.Show(container, action);

            this.SkillDataInput();

            // カード名をセット
            this.artNameText.text = this.GetNightmareCardNameByArtMstId(artMstId);

            
            isArtStart = false;
            affectReady.SetActive(false);
            affectPlaying.SetActive(false);
            affectEnd.SetActive(false);
            viewTimeGroup.SetActive(false);
            summonImageBlackMask.SetActive(false);

            var guildModel = Aries.Common.AriesSingleton<GvgBattleGuildModelRepository>.Instance.FindByGuildDataId(guildID);

            // When the art is neither playing nor preparing, all three times stay at
            // DateTime.MinValue. The end check in Update is then true, and the popup shows the
            // ended state at once.
            if(guildModel.IsPlayArt() || guildModel.IsPrepareArt())
            {
                this.nowTime = Aries.Common.AriesSingleton<GvgBattleModelRepository>.Instance.FindCurrent().Time;

                artStartTimeCheck = guildModel.ArtStartTime;
                artEndTimeCheck = guildModel.ArtEndTime;
            }
        }

        /// <summary>
        /// カードのマスターデータを取得。
        /// </summary>
        private IEnumerable<CardMstModel> GetCardMst()
        {
            return Aries.Common.AriesSingleton<CardMstModelRepository>.Instance.GetAll();
        }

        /// <summary>
        /// Returns the name of the first card master whose ArtMstId matches, or an empty string
        /// when there is none.
        /// </summary>
        private string GetNightmareCardNameByArtMstId(int artMstId)
        {
            var cardMsts = this.GetCardMst();

            if (!cardMsts.IsNullOrEmpty())
            {
                var cardmst = cardMsts.FirstOrDefault(x => x.ArtMstId == artMstId);
                if (!object.ReferenceEquals(cardmst, null))
                {
                    return cardmst.Name;
                }
            }

            return string.Empty;
        }

        void Update()
        {
            // The end check comes first, and nowTime only moves forward, so once the end passes
            // the ended state sticks.
            if (artEndTimeCheck <= this.nowTime)
            {
                Debug.LogWarning("Nightmare Buff End");
                summonImageBlackMask.SetActive(true);
                viewTimeGroup.SetActive(false);
                affectReady.SetActive(false);
                affectPlaying.SetActive(false);
                affectEnd.SetActive(true);
            }
            else
            {
                if (isOwn)
                {
                    viewTimeGroup.SetActive(true);
                }

                // isArtStart latches, so once the start time passes the popup never returns to the
                // ready state.
                if (isArtStart == false)
                {
                    if (artStartTimeCheck > nowTime)
                    {
                        affectReady.SetActive(true);
                        affectPlaying.SetActive(false);
                        diffTime = artStartTimeCheck - nowTime;
                        Debug.LogWarning("Nightmare Buff Ready");

                    }
                    else if (artStartTimeCheck <= nowTime)
                    {
                        isArtStart = true;
                        affectReady.SetActive(false);
                        affectPlaying.SetActive(true);
                        Debug.LogWarning("Nightmare Buff Start");
                    }
                }
                else
                {
                    diffTime = artEndTimeCheck - nowTime;
                    affectReady.SetActive(false);
                    affectPlaying.SetActive(true);
                }

                // TimeSpan.Minutes is 0–59, so 90 s left shows "01:30" and any whole hours are
                // dropped.
                diffTimeString = String.Format("{0:D2}:{1:D2}", diffTime.Minutes, diffTime.Seconds);

                viewTime.text = diffTimeString;
            }

            // The clock advances after drawing, so each frame shows the time as of the previous
            // frame's end.
            this.nowTime = this.nowTime.AddSeconds((double)Time.deltaTime);
        }

        void SkillDataInput()
        {
            var cardModel = Aries.Common.AriesSingleton<ArtMstModelRepository>.Instance.GetByArtId(artMstId);
            // アートのアイコンをセット
            StartCoroutine(Aries.Common.AriesSingleton<AssetBundle.Art.ArtAssetLoader>.Instance.LoadArtIconSprite(cardModel.Kind, cardModel.KindDetail, cardModel.Attribute, cardModel.ModeType, (Sprite res) =>
            {
                if (res != null)
                {
                    this.summonImage.sprite = res;
                }
            }));

            // スキル名をセット
            this.skillNameText.text = "【" + cardModel.Name + "】";

            // A duration under one second shows a gray "[無]" instead of a time.
            if (cardModel.Duration < 1)
            {
                affectTime.text = "[無]";
                affectTime.color = Color.gray;
            }
            else
            {
                var time = new TimeSpan(0, 0, cardModel.Duration);
                // TimeSpan.ToString yields "hh:mm:ss", and the first four characters are cut. For
                // example, 330 s becomes "00:05:30", which is shown as "5:30".
                affectTime.text = time.ToString().Substring(4);
            }

            // The member record is only read for the summoner's name, and only for the owning
            // viewer.
            var user = Aries.Common.AriesSingleton<GvgBattleGuildMemberModelRepository>.GetInstance().FindByUserId(this.usePlayerID);

            if (isOwn)
            {
                viewTimeGroup.SetActive(true);
                usedPlayerName.text = "【召喚者】" + user.Name;
            }
            else
            {
                viewTimeGroup.SetActive(false);
                usedPlayerName.text = string.Empty;
            }

            // RangeType 1 to 6 selects a label. Any other value leaves rangeTypeText as the
            // previous Show left it, which is empty on the first Show.
            switch (cardModel.RangeType)
            {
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

            // For example, a Duration of 330 gives "05分30秒" in the target-and-time line.
            var timeSpan = TimeSpan.FromSeconds(cardModel.Duration);

            // 効果範囲と効果時間をセット
            this.skillTargetAndTimeText.text = "効果範圍：" + rangeTypeText + "    有效時間：" +
            string.Format("{0:D2}分{1:D2}秒", timeSpan.Minutes, timeSpan.Seconds);

            this.skillDescriptionText.text = cardModel.Description;                     

        }
    }

    /// <summary>
    /// Passed to Show as data. isOwn decides whether the summoner's name and the countdown appear,
    /// and guildID picks the guild whose art times are read.
    /// </summary>
    public class GvgBattleConfirmUsedArtPopupParam
    {
        public int artMstId;
        public bool isOwn;
        public int usePlayerID;
        public int guildID;
    }


}
