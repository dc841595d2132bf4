/*
 * Records one action from a guild battle history: the acting and receiving users, card, skill, SP
 * used, action value and kill count. SetupOptional looks up the card and skill master records
 * through the Rdb singleton and copies the card's attribute and the skill's roleType onto this
 * object. cardMstId and skillMstId must therefore be set before it is called.
 */
using Aries.Common;
using RenvaNix.Core.Local;
using Alice.Data.Mst;

namespace Alice.Data.GvgBattle
{
    [System.Serializable]
    [DumpAttribute]
    public class GvgBattleUserActInfluenceData
    {
        public int gvgHistoryId;
        public int actionUserId;
        public int receivedUserId;
        public int cardMstId;
        public int usedSp;
        public int skillMstId;
        public int actionValue;
        public int killed;
        public int attribute;
        public int roleType;

        /// <summary>
        /// Write-only from outside; callers read it through ActionType, which casts the raw int.
        /// </summary>
        public int actionType { private get; set; }

        public Alice.Config.Battle.ActionType ActionType
        {
            get
            {
                return (Alice.Config.Battle.ActionType)this.actionType;
            }
        }

        /// <summary>
        /// Same pattern: it is set as a raw int and read back through ActionFlag.
        /// </summary>
        public int actionFlag { private get; set; }

        public Alice.Config.Battle.ActionFlag ActionFlag
        {
            get
            {
                return (Alice.Config.Battle.ActionFlag)this.actionFlag;
            }
        }

        public void SetupOptional()
        {
            SkillMstRecord skillData = AriesSingleton<Rdb>.Instance.GetDataSync<SkillMstRecord>(null).Find((SkillMstRecord r) => r.skillMstId == skillMstId);
            CardMstRecord cardData = AriesSingleton<Rdb>.Instance.GetDataSync<CardMstRecord>(null).Find((CardMstRecord r)=>r.cardMstId==cardMstId);
            attribute = cardData.attribute;
            roleType = skillData.roleType;
        }
    }
}
