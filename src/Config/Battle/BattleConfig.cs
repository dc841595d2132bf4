/*
 * Holds battle-wide constants and switches. These are enums for attack, damage, role, attribute
 * and enemy kinds, resource folder and layer names, damage-text timing and scale factors, and a
 * few static flags that code can change at run time.
 */
using UnityEngine;
using Alice.Data.Mst;

namespace Alice.Config.Battle
{
    public static class BattleConfig
    {
        /// <summary>
        /// Values are explicit and not contiguous. Skill is 5, so casting the numbers 2 to 4 to
        /// this enum gives values with no named member.
        /// </summary>
        public enum AttackType
        {
            None = 0,   //与ダメージ数値エフェクトが発生しない
            Normal = 1,
            Skill = 5,
        }

        public enum DamageEffectType
        {
            Blow = 0,    // 打
            Slash = 1,   // 斬
        }

        public enum RoleType
        {
            Attack = 1,
            Recovery = 2,
            Support = 3,
        }

        public enum AttackPattern
        {
            Attack = 0,
            Heal = 1,
            BuffAT = 2,   //物理攻撃アップ
            BuffDF = 3,  //物理防御アップ
            MagicBuffAT = 4,  //魔法攻撃アップ
            MagicBuffDF = 5,  //魔法防御アップ
        }

        public enum BuffVisualEffectType
        {   //ダメージの数字エフェクトの色変更に使います
            Buff = 0,    // バフ
            DeBuff = 1,   //デバフ
        }

        public enum ActionEffectParentType
        {
            OwnerRoot = 1,

            Target = 2,

            OwnerEffectRoot = 3,
        }

        // ゲームでいう属性の数字に一致します
        public enum AttributeType
        {
            Void = 0, // 空

            Fire = 1, // 火

            Water = 2, // 水

            Wind = 3, // 風
        }

        /// <summary>
        /// 敵のタイプ
        /// </summary>
        public enum EnemyType
        {
            Poyon = 1,
            Rapper = 2,
            Wolf = 3,
            Ghost = 4,
            Plant = 5,
            Mage = 6,
            Golem = 7,
            Dragon = 8,
            GoldPoyon = 9,
            MetalPoyon = 10,
        }

        /// <summary>
        /// 敵のサイズ
        /// </summary>
        public enum EnemySize
        {
            Small = 1,
            Middle = 2,
            Large = 3,
        }

        /// <summary>
        /// These static fields, unlike the const values below, can be changed while the game runs;
        /// const values are compiled into the code that uses them.
        /// </summary>
        public static bool IsDebugBattle = false;

        /// <summary>
        /// Resource folder paths are relative and written without a trailing slash.
        /// </summary>
        public static string EnemyFileFolder = "Prefab/Alice/Spine/Enemy";

        public static string EnemySkillSpecialEffectFileFolder = "Prefab/Alice/QuestBattle";

        /// <summary>
        /// バトルスキル演出エフェクトが表示されて良いレイヤー名
        /// </summary>
        public static string SkillEffectLayerName = "FrontSprite";

        public static string ActionResultNumberLayerName = "MainUI";

        /// <summary>
        /// indexが敵のタイプのEnumと対応しています
        /// </summary>
        public static string[] EnemyTypeName =
            new string[] {
                "Does not exist",
                "Poyon",
                "Rapper",
                "Wolf",
                "Ghost",
                "Plant",
                "Mage",
                "Golem",
                "Dragon",
                "GoldPoyon",
                "MetalPoyon"
            };

        /// <summary>
        /// Three ratios for indices 0 to 2, while EnemySize runs 1 to 3, so a lookup by enum value
        /// must subtract one: Large (3) maps to index 2, which is 1.2f. EnemyTypeName above instead
        /// pads index 0, so EnemyType.Golem (7) reads entry 7.
        /// </summary>
        public static float[] EnemySizeRatio = { 0.6f, 0.9f, 1.2f };

        public const float StatusAnimationTimeInSeconds = 3.5f;

        /// <summary>
        /// バトルにて味方がダメージを受けた時の表示時間係数
        /// </summary>
        public const float MyCharacterDamageTextTimeFactor = 3f;

        /// <summary>
        /// GvGバトルでのダメージ表示の拡大率
        /// </summary>
        public const float GvgBattleDamageSize = 1f;


        /// <summary>
        /// 城攻めバトルでのダメージ表示の拡大率
        /// </summary>
        public const float GvgSiegeDamageSize = 2f;

        /// <summary>
        /// 城攻めバトルで味方が受けるダメージ表示の拡大率
        /// </summary>
        public const float GvgSiegeMyCharacterDamageSize = 1.5f;

        /// <summary>
        /// 敵属性スキルの属性が付与されない場合は"空"となる。
        /// </summary>
        public static AttributeType EnemySkillDefaultAttribute = AttributeType.Void;

        public static int UnknownAttackerId = -1;

        /// <summary>
        /// Both camera zoom flags start off and are mutable statics, shared by all battles until
        /// some code sets them.
        /// </summary>
        public static bool QuestCameraZoom = false;

        public static bool GvgCameraZoom = false;
    }
}
