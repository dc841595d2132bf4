/*
 * Fills the top panel of the guild-battle screen from a GvgOutBattleTopModel. It writes the next
 * battle's time and then hands each schedule entry to the matching detail row, numbering the
 * battles from 1. The rank image, rank status and rank condition setters each take a value, log an
 * error on null and otherwise write it.
 */
using Alice.Controller.GvgOutBattle;
using Alice.Model.GvgOutBattle;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleTopDataPartsView : MonoBehaviour
    {
        [SerializeField] Text nextBattleValueText;

        [SerializeField] Image rankImage;

        [SerializeField] Text battleRankStatusText;

        [SerializeField] Text rankConditionText;

        [SerializeField] GvgOutBattleTopDetailPartsView[] detailPartsViews;

        public void Init(GvgOutBattleTopModel gvgBattleTopModel)
        {
            // Keeps only the hour and minute as two digits each and drops the date, so 9:05
            // becomes "09:05".
            SetNextBattleTime(gvgBattleTopModel.NextGvgTime.Hour.ToString("00") + ":" + gvgBattleTopModel.NextGvgTime.Minute.ToString("00"));

            // ToList forces the lazy Select so every row is actually visited. The result list
            // itself is discarded.
            detailPartsViews.Select((elem, index) =>
            {
                // Row index 0 becomes battle 1. If the schedule has fewer entries than rows, the
                // extra rows are not initialised.
                var schedule = gvgBattleTopModel.GvgSchedule.ElementAtOrDefault(index);
                // A null entry inside the schedule is skipped the same way as a position past its
                // end.
                if (schedule == null)
                {
                    return elem;
                }
                elem.Init(schedule, index + 1);
                return elem;
            }).ToList();
        }

        void SetNextBattleTime(string nextBattleTimeValueString)
        {
            if (nextBattleTimeValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            nextBattleValueText.text = nextBattleTimeValueString;
        }

        void SetRankImage(string settingRankString)
        {
            // A null name logs an error and keeps the current sprite.
            if (settingRankString == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }

            // Resources.Load gives null when no sprite exists at that path, and assigning that
            // null clears the image.
            rankImage.sprite = Resources.Load<Sprite>("Image/Alice/Gvg/" + settingRankString);
        }

        void SetBattleRankStatus(string battleRankStatusValueString)
        {
            if (battleRankStatusValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            battleRankStatusText.text = battleRankStatusValueString;
        }

        void SetRankCondition(string rankConditionValueString)
        {
            if (rankConditionValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            rankConditionText.text = rankConditionValueString;
        }
    }
}
