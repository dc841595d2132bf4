/*
 * Wraps one campaign master record and exposes its fields read-only. It adds a presence check and
 * a rate derived from the campaign value. Every getter except Exists reads through the stored
 * record, so callers must check Exists first whenever the record may be null.
 */
using Alice.Data.Mst;
using Alice.Model.Config;
using System;


namespace Alice.Model.QuestBattle
{
    public class QuestCampaignMstModel
    {
        /// <summary>
        /// May be null, because the constructor stores whatever it is given without a check.
        /// </summary>
        private QuestCampaignMstRecord questCampaignMstRecord;

        public QuestCampaignMstModel(QuestCampaignMstRecord questCampaignMstRecord)
        {
            this.questCampaignMstRecord = questCampaignMstRecord;
        }

        /// <summary>
        /// ID
        /// </summary>
        public int QuestCampaignMstId
        {
            get
            {
                return this.questCampaignMstRecord.questCampaignMstId;
            }
        }

        /// <summary>
        /// クエストステージのＩＤ。
        /// </summary>
        public int QuestStageMstId
        {
            get
            {
                return this.questCampaignMstRecord.questStageMstId;
            }
        }

        public int DayOfWeek
        {
            get
            {
                return this.questCampaignMstRecord.dayOfWeek;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.questCampaignMstRecord.startDate;
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this.questCampaignMstRecord.endDate;
            }
        }

        public DateTime EverydayStartTime
        {
            get
            {
                return this.questCampaignMstRecord.everydayStartTime;
            }
        }

        public DateTime EverydayEndTime
        {
            get
            {
                return this.questCampaignMstRecord.everydayEndTime;
            }
        }

        public QuestCampaign CampaignType
        {
            get
            {
                // This is a plain cast of the stored integer, so a value with no matching
                // QuestCampaign member still casts and is not rejected here.
                return (QuestCampaign)this.questCampaignMstRecord.campaignType;
            }
        }

        public int CampaignValue
        {
            get
            {
                return this.questCampaignMstRecord.campaignValue;
            }
        }

        public DateTime CreatedTime
        {
            get
            {
                return this.questCampaignMstRecord.createdTime;
            }
        }

        public bool Exists
        {
            get
            {
                // Only this member is usable when the record is null; every other getter
                // dereferences it.
                return this.questCampaignMstRecord != null;
            }
        }

        public float Rate
        {
            get
            {
                // Divides by 100 in floating point: a campaign value of 150 gives 1.5 and a value
                // of 20 gives 0.2.
                return this.CampaignValue / 100.00f;
            }
        }
    }
}
