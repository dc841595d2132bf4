/*
 * Popup that reports a player's contribution ranking after a guild battle. Show accepts only an
 * InitialData, opens the popup through DoShow, and then writes a summary line, the league Exp
 * earned, and rank-of-total lines for guild points, HP recovery and combo count. Each setter
 * checks its input first. An empty string or a value that is not positive logs an error and leaves
 * that text as it was, so a bad value does not stop the other texts from being filled.
 */
using Alice.Data.GvgOutBattle;
using Alice.View.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleRankPopupView : PopupView
    {
        [SerializeField] Text rankingResultText;

        [SerializeField] Text ringExpResultText;

        [SerializeField] Text guildPointValueText;

        [SerializeField] Text hpRecoverValueText;

        [SerializeField] Text buffTotalValueText;

        [SerializeField] Text comboCountValueText;

        /// <summary>
        /// Carries everything Show needs: the title and battle number for the summary line, the Exp
        /// amount, and the player's rank records.
        /// </summary>
        public class InitialData
        {
            public string gvgTitle;
            public int battleNum;
            public int jobExp;
            public SelfRankRecord selfRank;

            public InitialData(string gvgTitle, int battleNum, int jobExp, SelfRankRecord selfRank)
            {
                this.gvgTitle = gvgTitle;
                this.battleNum = battleNum;
                this.jobExp = jobExp;
                this.selfRank = selfRank;
            }
        }


        /// <summary>
        /// Any data that is not an InitialData, including null, returns before DoShow, so the popup
        /// never opens with blank fields.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var initialData = data as InitialData;
            if (initialData == null)
            {
                return;
            }

            DoShow(container, action);
            // Builds the event name from the title and the battle number; for example, title "X"
            // and battleNum 2 give "X第2場比賽".
            SetBattleEventName(initialData.gvgTitle + "第" + initialData.battleNum + "場比賽");
            SetObtainRingMessage(initialData.jobExp);
            // Each rank record gives the player's rank and the total it counts against.
            SetGuildPointPosition(initialData.selfRank.guildPoint.rank, initialData.selfRank.guildPoint.total);
            SetHpRecoverPosition(initialData.selfRank.hpRecover.rank, initialData.selfRank.hpRecover.total);
            SetComboCountPosition(initialData.selfRank.comboCount.rank, initialData.selfRank.comboCount.total);
        }

        /// <summary>
        /// The passed name is followed by a fixed sentence that ends the first line with a line
        /// break.
        /// </summary>
        void SetBattleEventName(string battleEventNameValueString)
        {
            if (string.IsNullOrEmpty(battleEventNameValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            rankingResultText.text = battleEventNameValueString + "的\n貢獻度排行榜統計已完成。";
        }

        void SetObtainRingMessage(int obtainRingValue)
        {
            // Zero Exp counts as missing, not as an earned amount of zero.
            if (obtainRingValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // N0 adds group separators and no decimals, so 12345 is written with its thousands
            // grouped by the current culture.
            ringExpResultText.text = "獲得聯賽Exp為" + obtainRingValue.ToString("N0") + "。";
        }

        /// <summary>
        /// Both numbers must be at least 1; for example, rank 3 of 20 members shows "3/20名".
        /// </summary>
        void SetGuildPointPosition(int yellPositionValue, int guildMemberTotalValue)
        {
            if (yellPositionValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (guildMemberTotalValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            guildPointValueText.text = yellPositionValue.ToString() + "/" + guildMemberTotalValue.ToString() + "名";
        }

        void SetHpRecoverPosition(int revivePositionValue, int guildMemberTotalValue)
        {
            if (revivePositionValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (guildMemberTotalValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            hpRecoverValueText.text = revivePositionValue.ToString() + "/" + guildMemberTotalValue.ToString() + "名";
        }

        /// <summary>
        /// Works like the other rank setters and writes to the buff-total text.
        /// </summary>
        void SetBuffTotalPosition(int supportPositionValue, int guildMemberTotalValue)
        {
            if (supportPositionValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (guildMemberTotalValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            buffTotalValueText.text = supportPositionValue.ToString() + "/" + guildMemberTotalValue.ToString() + "名";
        }

        void SetComboCountPosition(int comboPositionValue, int guildMemberTotalValue)
        {
            if (comboPositionValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            if (guildMemberTotalValue <= 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            comboCountValueText.text = comboPositionValue.ToString() + "/" + guildMemberTotalValue.ToString() + "名";
        }
    }
}
