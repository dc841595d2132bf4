/*
 * Wraps a CharacterAbilityMstRecord in read-only properties and exposes the record itself through
 * a public getter with a private setter. Only SkillType converts a value: it casts the record's
 * raw skillType int to AbilitySkillType, and every other property returns its field unchanged. The
 * record is not null-checked, so a null record makes every getter but the record property throw.
 */
using Alice.Data.Mst;

namespace Alice.Model.Mst
{
    /// <summary>
    /// キャラクター能力解放マスタのモデル
    /// </summary>
    public class CharacterAbilityMstModel
    {
        /// <summary>
        /// 共通マスターかジョブマスター定義
        /// </summary>
        public enum AbilitySkillType
        {
            /// <summary>
            /// Values match the record's raw skillType ints. A stored value other than 1 or 2 still
            /// casts, giving an AbilitySkillType that matches neither named member.
            /// </summary>
            Common = 1, // 共通能力
            Job = 2
        }

        public CharacterAbilityMstModel(CharacterAbilityMstRecord characterAbilityMstRecord)
        {
            this.characterAbilityMstRecord = characterAbilityMstRecord;
        }

        /// <summary>
        /// Assigned once in the constructor; the private setter keeps code outside this class from
        /// replacing the record.
        /// </summary>
        public CharacterAbilityMstRecord characterAbilityMstRecord { get; private set; }

        /// <summary>
	    /// キャラクター覚醒能力開放マスタID
	    /// </summary>
        public int CharacterAbilityMstId { get { return this.characterAbilityMstRecord.characterAbilityMstId; } }

        /// <summary>
	    /// キャラクターマスタID
	    /// </summary>
        public int CharacterMstId { get { return this.characterAbilityMstRecord.characterMstId; } }

        /// <summary>
        /// 名前.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return this.characterAbilityMstRecord.name; } }

        /// <summary>
        /// 解放レベル
        /// </summary>
        public int ReleaseLevel { get { return this.characterAbilityMstRecord.releaseLevel; } }

        /// <summary>
        /// 効果を表すカテゴリ
        /// </summary>
        public Alice.Model.Mst.CharacterAbilityMstModel.AbilitySkillType SkillType { get { return (AbilitySkillType)this.characterAbilityMstRecord.skillType; } }

        /// <summary>
        /// エフェクトタイプ
        /// </summary>
        public int EffectType { get { return this.characterAbilityMstRecord.effectType; } }

        /// <summary>
        /// エフェクト値
        /// </summary>
        public int EffectValue { get { return this.characterAbilityMstRecord.effectValue; } }

        /// <summary>
        /// どの属性に対して有効化、敵属性がgroundの場合であれば攻撃属性が火力属性orメタル属性に対して有効
        /// </summary>
        public int CardDetailType { get { return this.characterAbilityMstRecord.cardDetailType; } }

    }
}
