/*
 * Holds one recorded battle action: who acted and who received it (user and guild ids), the card
 * and skill used, the SP spent and the resulting value. The action type and flag are stored as raw
 * ints that can only be set from outside, and are read back through casts to the ActionType and
 * ActionFlag enums. SetupOptional then copies display fields from the master tables, so it must
 * run after cardMstId and skillMstId are set.
 */
using System;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;
using Aries.Common;
using Alice.Config.Battle;
using Alice.Data.Mst;

namespace Alice.Data.QuestBattle
{
    [Serializable]
    [Dump]
    public class QuestBattleUserActInfluenceData
    {
        public int questHistoryId;
        public int actionUserId;
        public int actionGuildDataId;
        public int receivedUserId;
        public int receivedGuildDataId;
        public int usedSp;
        public int cardMstId;
        public int skillMstId;
        public int actionValue;
        /// <summary>
        /// The cast in ActionType does not check that the int names a defined member, so an unknown
        /// value comes back as an unnamed enum value rather than an error.
        /// </summary>
        public int actionType { private get; set; }
        public ActionType ActionType
        {
            get { return (ActionType)this.actionType; }
        }
        public int actionFlag { private get; set; }
        public ActionFlag ActionFlag
        {
            get { return (ActionFlag)this.actionFlag; }
        }
        public int attribute;
        public int roleType;
        public int rarity;
        public int modeChange;
        public int killed;

        /// <summary>
        /// Fills attribute, roleType and rarity from master data. A field whose id has no record
        /// (an action made without a card or a skill) keeps its value.
        /// </summary>
        public void SetupOptional ()
        {
            // Both lookups load the whole master table and take the first record whose id matches;
            // Find gives null when there is no match.
            var skillRecord =
                Rdb.Instance.GetDataSync<SkillMstRecord>()
                .Find(r => r.skillMstId == this.skillMstId);
            
            var cardRecord =
                Rdb.Instance.GetDataSync<CardMstRecord>()
                .Find(r => r.cardMstId == this.cardMstId);
            
            UnityEngine.Debug.LogWarning(this.cardMstId);
            UnityEngine.Debug.LogWarning(cardRecord);
            UnityEngine.Debug.LogWarning(cardRecord?.attribute);
            
            if (cardRecord != null) this.attribute = cardRecord.attribute;
            // roleType comes from the skill record, while attribute and rarity come from the card
            // record, so a card found without its skill still fills two of the three fields.
            if (skillRecord != null) this.roleType = skillRecord.roleType;
            if (cardRecord != null) this.rarity = cardRecord.rarity;
        }
    }
}
