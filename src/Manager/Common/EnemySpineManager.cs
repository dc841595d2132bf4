/*
 * Per-enemy component that exposes the enemy's Spine skeleton, shadow, damage point and aura
 * container, creates target markers for quest battles and swaps the skeleton's texture. Awake
 * fills in the SkeletonAnimator from the enemy Spine object when the inspector left it empty, and
 * ChangeTexture relies on that field being set. Each call to InitForQuestBattleEnemy adds another
 * relay component and two more marker instances, so repeated calls create duplicates.
 */
using System;
using Alice.Data.GvgBattle;
using Alice.Manager.BattleCommon;
using Alice.Manager.GvgBattle;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using Alice.Config.GvgBattle;
using Alice.Data.QuestBattle;
using Aries.Common;
using RenvaNix.Core.Common;
using Alice.AssetBundle;

namespace Alice.Manager.Common
{
    public class EnemySpineManager : MonoBehaviour
    {
        // GvgBattleのエネミー立ち絵・影の用データ
        [SerializeField]
        GameObject shadowObject;
        private SpriteRenderer shadowSpriteRenderer;
        // GvgBattleのエネミー立ち絵・影の用データ
        public GameObject ShadowObject { get { return this.shadowObject; } }

        public SpriteRenderer ShadowSpriteRenderer
        {
            get { return shadowSpriteRenderer; }
            set { shadowSpriteRenderer = value; }
        }

        //オーラを出す位置 targetAura.prefabの位置
        [SerializeField]
        Transform targetPosition;
        //敵のタマシが描画される位置
        [SerializeField]
        Transform damagePosition;
        public Transform DamagePosition { get { return this.damagePosition; } }

        [SerializeField]
        SkeletonAnimator skeletonAnimator;

        public SkeletonAnimator SkeletonAnimator
        {
            get { return this.skeletonAnimator; }
        }

        private MeshRenderer meshRenderer;

        public MeshRenderer MeshRenderer
        {
            get { return meshRenderer; }
            set { meshRenderer = value; }
        }

        private Material material;

        public Material Material
        {
            get { return material; }
            set { material = value; }
        }

        //ラルク専用登録のEnemySpine
        [SerializeField]
        GameObject enemySpineObject;
        public GameObject EnemySpineObject { get { return this.enemySpineObject; } }

        //ゴグルコードのオーラオブジェクト
        [SerializeField]
        GameObject auraContainer;
        public GameObject AuraContainer { get { return this.auraContainer; } }

        

        public void Awake()
        {
            // GetComponent searches only enemySpineObject itself, not its children.
            if (this.skeletonAnimator == null)
            {
                this.skeletonAnimator = enemySpineObject.GetComponent<SkeletonAnimator>();
            }
        }

        public void Init()
        {

        }

        [NonSerialized]
        public GameObject enemyTargetMarker;
        [NonSerialized]
        public GameObject ownTargetMarker;
        public void InitForQuestBattleEnemy(GameObject enemyTargetMarkerPrefab)
        {
            this.enemySpineObject.AddComponent<AnimatorEventRelay>();

            // Both markers come from the same prefab and are placed at the same point; they differ
            // only by their names, enemyTarget and ownTarget.
            this.enemyTargetMarker = Instantiate(enemyTargetMarkerPrefab, Vector3.zero, Quaternion.identity);
            this.enemyTargetMarker.transform.SetParent(this.transform);
            this.enemyTargetMarker.name = "enemyTarget";
            // Copies targetPosition's local position, which is relative to its own parent, so the
            // marker lands on the target point only when targetPosition is a direct child of this
            // transform.
            this.enemyTargetMarker.transform.localPosition = this.targetPosition.transform.localPosition;

            this.ownTargetMarker = Instantiate(enemyTargetMarkerPrefab, Vector3.zero, Quaternion.identity);
            this.ownTargetMarker.transform.SetParent(this.transform);
            this.ownTargetMarker.name = "ownTarget";
            this.ownTargetMarker.transform.localPosition = this.targetPosition.transform.localPosition;
        }

        //このエネミーはサモンイベントから生成されたときに呼ばれる。
        public void InitForSummon()
        {
        }

        //特殊召喚キャラの時だけ、影を消す。
        //その他、召喚コネクトがエネミーデス、最終エネミーに対する召喚は影を消す
        public void HideShadow()
        {
            // Deactivates the whole shadow GameObject; nothing here turns it back on.
            shadowObject.SetActive(false);
        }

        //敵が召喚された時に呼ばれるアニメーション
        public void PlaySummonAnimation()
        {
        }

        //テクスチャ変更用Method　引数にテクスチャを持たせています
        public void ChangeTexture(Texture texture)
        {
            //nullの場合、処理終了
            if (texture == null) return;
            
            // Sets _MainTex on the override material registered for the first material of the
            // first atlas asset.
            skeletonAnimator.CustomMaterialOverride[skeletonAnimator.skeletonDataAsset.atlasAssets[0].materials[0]].SetTexture("_MainTex", texture);
            
            // Resets the data asset and reinitializes the animator with overwrite true, so the
            // skeleton is rebuilt after the material change.
            skeletonAnimator.skeletonDataAsset.Reset();
            
            skeletonAnimator.Initialize(true);
            
        }
    }
}
