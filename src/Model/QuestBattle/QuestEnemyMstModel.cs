/*
 * Gives a read-only view over one enemy master record, where each property returns the matching
 * record field with no conversion or validation. It covers display resources (icon, asset bundle
 * and resource names), flag values, mode change data, combat stats and a separate set of Info
 * values. The record may be an empty one that the factory substituted when the master entry was
 * missing.
 */
using Alice.Data.Mst;
using Alice.Model.Character;
using Alice.Model.Item;
using System;

namespace Alice.Model.QuestBattle
{
    public class QuestEnemyMstModel
    {
        /// <summary>
        /// Assigned once in the constructor and never replaced; if it is null, every getter throws.
        /// </summary>
        private QuestEnemyMstRecord questEnemyMstRecord;

        /// <summary>
        /// Stores the given record as is; nothing is checked.
        /// </summary>
        public QuestEnemyMstModel(QuestEnemyMstRecord questEnemyMstRecord)
        {
             this.questEnemyMstRecord = questEnemyMstRecord;
        }

        /// <summary>
        /// エネミーマスタID
        /// </summary>
        public int QuestEnemyMstId
        {
            get
            {
                return this.questEnemyMstRecord.questEnemyMstId;
            }
        }

        /// <summary>
        /// エネミー名
        /// </summary>
        public string Name
        {
            get
            {
                return this.questEnemyMstRecord.name;
            }
        }
        
        /// <summary>
        /// エネミーアイコンリソース
        /// </summary>
        public string IconResourceName
        {
            get
            {
                return this.questEnemyMstRecord.iconResourceName;
            }
        }

        /// <summary>
        /// エネミーモデルスプアセットバンドル
        /// </summary>
        public string SpineAssetBundleName
        {
            get
            {
                return this.questEnemyMstRecord.spineAssetBundleName;
            }
        }

        /// <summary>
        /// エネミーモデルスプリソース
        /// </summary>
        public string SpineResourceName
        {
            get
            {
                return this.questEnemyMstRecord.spineResourceName;
            }
        }

        /// <summary>
        /// エネミーモデルプリソース
        /// </summary>
        public string ResourceName
        {
            get
            {
                return this.questEnemyMstRecord.resourceName;
            }
        }

        /// <summary>
        /// エネミーモデルプアセットバンドル
        /// </summary>
        public string AssetBundleName
        {
            get
            {
                return this.questEnemyMstRecord.assetBundleName;
            }
        }

        public string Bgm
        {
            get
            {
                return this.questEnemyMstRecord.bgm;
            }
        }

        /// <summary>
        /// B/ボス
        /// </summary>
        public int IsBoss
        {
            get
            {
                // Returned as an int rather than a bool, so callers compare the number themselves.
                return this.questEnemyMstRecord.isBoss;
            }
        }

        /// <summary>
        /// A/レア
        /// </summary>
        public int IsRare
        {
            get
            {
                // Uses the same int form as IsBoss.
                return this.questEnemyMstRecord.isRare;
            }
        }

        public int ModeType
        {
            get
            {
                // ModeType, ModeChangeHpPercent and ModeChangeQuestEnemyMstId are three separate
                // record fields; nothing in this class ties them together or checks their ranges.
                return this.questEnemyMstRecord.modeType;
            }
        }

        public int ModeChangeHpPercent
        {
            get
            {
                // Returned as stored, without conversion to a fraction.
                return this.questEnemyMstRecord.modeChangeHpPercent;
            }
        }

        public int ModeChangeQuestEnemyMstId
        {
            get
            {
                // This id is passed through unchanged and is not resolved to another model here.
                return this.questEnemyMstRecord.modeChangeQuestEnemyMstId;
            }
        }

        public int QuestEnemySkillSetMstId
        {
            get
            {
                // Returned as a raw id; no skill set lookup happens here.
                return this.questEnemyMstRecord.questEnemySkillSetMstId;
            }
        }

        public int Attribute
        {
            get
            {
                // Returned as a raw integer with no enum cast applied.
                return this.questEnemyMstRecord.attribute;
            }
        }

        public int AttributeLevel
        {
            get
            {
                return this.questEnemyMstRecord.attributeLevel;
            }
        }


        public int Kind
        {
            get
            {
                return this.questEnemyMstRecord.kind;
            }
        }

        public int KindDetail
        {
            get
            {
                return this.questEnemyMstRecord.kindDetail;
            }
        }

        public int Size
        {
            get
            {
                return this.questEnemyMstRecord.size;
            }
        }

        public int Hp
        {
            get
            {
                // Hp, Attack, MagicAttack, Defence, MagicDefence and ActionInterval come straight
                // from the record with no scaling.
                return this.questEnemyMstRecord.hp;
            }
        }

        public int Attack
        {
            get
            {
                return this.questEnemyMstRecord.attack;
            }
        }

        public int MagicAttack
        {
            get
            {
                return this.questEnemyMstRecord.magicAttack;
            }
        }

        public int Defence
        {
            get
            {
                return this.questEnemyMstRecord.defence;
            }
        }

        public int MagicDefence
        {
            get
            {
                return this.questEnemyMstRecord.magicDefence;
            }
        }

        public int ActionInterval
        {
            get
            {
                return this.questEnemyMstRecord.actionInterval;
            }
        }

        public int InfoAttack
        {
            get
            {
                // The Info values are record fields separate from the combat stats above; none of
                // them is derived from Attack, Defence or the others here.
                return this.questEnemyMstRecord.infoAttack;
            }
        }

        public int InfoDefence
        {
            get
            {
                return this.questEnemyMstRecord.infoDefence;
            }
        }

        public int InfoMagicAttack
        {
            get
            {
                return this.questEnemyMstRecord.infoMagicAttack;
            }
        }

        public int InfoMagicDefence
        {
            get
            {
                return this.questEnemyMstRecord.infoMagicDefence;
            }
        }

        public int InfoAttackSpeed
        {
            get
            {
                return this.questEnemyMstRecord.infoAttackSpeed;
            }
        }

        public int InfoAttackArea
        {
            get
            {
                return this.questEnemyMstRecord.infoAttackArea;
            }
        }

        public string InfoDetail
        {
            get
            {
                // Unlike the other Info members, this one is a string.
                return this.questEnemyMstRecord.infoDetail;
            }
        }
    }
}
