/*
 * Holds serialized scene references for battle presentation: Spine character slot transforms for
 * each position layout, enemy position arrays, and effect and background prefabs assigned in the
 * inspector. Its only logic is the SpineCharacterPositionMap property, which turns the serialized
 * PositionMap array into a dictionary the first time it is read.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Alice.Manager.BattleCommon
{
    /// <summary>
    /// Pairs one CharacterPositionMap layout with its slot transforms so each map entry can be
    /// edited in the inspector; these entries feed SpineCharacterPositionMap.
    /// </summary>
    [Serializable]
    public class PositionMap
    {
        public CharacterPositionMap map;
        public Transform[] positions;
    }

    /// <summary>
    /// Wraps a transform array so enemyCharacterPositionMap can be an inspector-serializable array
    /// of arrays.
    /// </summary>
    [Serializable]
    public class PositionArray
    {
        public Transform[] positions;
    }

    /// <summary>
    /// GVG収集アイテムやオーラなどのリソースを格納しておくバッチ
    /// </summary>
    public class BattleResourceManager : MonoBehaviour
    {
        [SerializeField]
        private PositionMap[] spineCharacterPositionMap;

        public Dictionary<CharacterPositionMap, Transform[]> SpineCharacterPositionMap
        {
            get 
            {
                // The dictionary is built once and kept in spineCharacterPositionMapDic, so edits
                // to the serialized array after the first read are not seen. ToDictionary throws
                // ArgumentException if two entries share the same map value.
                return this.spineCharacterPositionMapDic = this.spineCharacterPositionMapDic ?? this.spineCharacterPositionMap.ToDictionary(x => x.map, x => x.positions);
            }
        }
        private Dictionary<CharacterPositionMap, Transform[]> spineCharacterPositionMapDic;
        public PositionArray[] enemyCharacterPositionMap;

        public Transform playSceneEffectSlot;
        public GameObject[] BackgroundPrefabs;
        public GameObject[] AttackChargeEffect;
        public GameObject[] SpecialAttckEffect;
        public GameObject[] EnemyAttckStartEffect;
        public GameObject ModeChange;
        public GameObject WhiteoutChange;
        public GameObject WeaponChangeEffect;
        public GameObject JoinMemberAppearEffect;
        public GameObject TransportCharacterEffect;
        public GameObject TransportUnitRevive;
        public GameObject[] DamageEffect;
        public GameObject[] HealEffect;
        public GameObject[] BuffEffect;
        public GameObject LineToTarget;
        public GameObject QuestBossInit;
        public GameObject QuestBossDieEffect;
        public GameObject QuestBossModeChangeEffect;
        public GameObject QuestBossModeChangeEffectOmen;
        public GameObject QuestNormalEnemyInit;
        public GameObject[] EnemyDeath;
        public GameObject OtherEnemyDeath;
        public GameObject UltimateBuffStart;
        public GameObject MagicPlayerAttackEffect;
        public GameObject[] BackgroundParticleA;
        public GameObject[] BackgroundParticleB;
        public GameObject getRewardItem;
        public GameObject EnemyTargetMarker;

        //Type:BattleResourceManager.GroundParticleList
        public List<GroundParticleList> BackgroundGroundParticle = new List<GroundParticleList>();
        public enum GroundParticleType
        {
            Fast = 0, Slow = 1, 
        }

        /// <summary>
        /// Wrapper class so Unity can serialize BackgroundGroundParticle as a list of lists, which
        /// it cannot serialize directly.
        /// </summary>
        [Serializable]
        public class GroundParticleList
        {
            public List<GameObject> List;

            /// <summary>
            /// Keeps the reference to the given list rather than copying it.
            /// </summary>
            public GroundParticleList(List<GameObject> list)
            {
                List = list;
            }
        }
    }
}
