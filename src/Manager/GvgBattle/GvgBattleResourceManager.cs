/*
 * Holds Inspector-assigned scene objects for the guild battle: character position anchors, an
 * effect slot, transition and background objects, battle effect prefab arrays, tint colors and
 * background plant data. It derives from a singleton MonoBehaviour base and has no methods, so its
 * values exist only as these public fields. Each one must be assigned in the scene before it is
 * read.
 */
using UnityEngine;

namespace Alice.Manager.GvgBattle
{
    /// <summary>
    /// ギルド統合闘技場リソースマネージャ
    /// スプライトやエフェクトはここから取得する
    /// </summary>
    public class GvgBattleResourceManager : RenvaNix.Core.Common.SingletonMonoBehaviour<GvgBattleResourceManager>
    {
        // キャラクター表示用座標データ
        public Transform[] spineCharacterPositionMap;

        //----------------------------------------------------------------
        // エフェクト用のオブジェクトをインスペクタで設定
        //----------------------------------------------------------------

        // 演出
        public Transform EffectViewSlot;                                    // エフェクト再生用スロット

        public GameObject BlackoutChange;
        public GameObject ModeChange;
        public GameObject WhiteoutChange;
        public GameObject BattleBackground;                                 // 通常戦時の背景
        public GameObject SiegeBackgroundSky;                               // 攻城戦時の空背景
        public GameObject RevivalBackground;                                // 復活戦時の背景
        public GameObject WeaponChangeEffect;                               // 武器換装時のエフェクト
        /// <summary>
        /// Each prefab array holds whatever length the Inspector gives it, possibly zero, and
        /// nothing here checks an index against that length.
        /// </summary>
        public GameObject[] SummonMonster;                                  // 守護モンスター
        public GameObject TransportCharacterEffect;                         // エフェクト付きキャラ転送用のアニメーション

        // バトル演出
        public GameObject[] DamageEffect;
        public GameObject[] HealEffect;
        public GameObject[] SkillEffect;
        public GameObject[] BuffEffect;
        public GameObject[] StatusEffect;
        public GameObject[] EnemyDeath;
        /// <summary>
        /// These four colors default to transparent black, with every component zero, when they are
        /// left unset in the Inspector.
        /// </summary>
        public Color DamageColor;
        public Color RecoveryColor;
        public Color AttackBuffColor;
        public Color DefenceBuffColor;
        public GameObject SpRecoveryEnemyDeath;

        // 高難易度用
        public GameObject BackgroundPlant;                                  // 背景の植物オブジェクト
        /// <summary>
        /// A single parent Transform rather than an array, so the plant positions are read from its
        /// children.
        /// </summary>
        public Transform BackgroundPlantPosContainer;                       // 背景の植物が出る座標（親）配列
    }
}
