/*
 * Singleton holder for battle scene objects: cameras, character and enemy Spine objects, the
 * background view, effect prefabs, combo number sprites and gauge-ball path points, all assigned
 * in the inspector. It has no behavior of its own, since Start and Update are empty, so other code
 * reads these fields directly through the singleton instance.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using Alice.View.Common;
using Alice.Manager.GvgBattle;
using System;
using Alice.Config.Battle;
using Aries.Common;
using Alice.Config.GvgBattle;
using Alice.AssetBundle.Character;
using Alice.Data.QuestBattle;
using Object = UnityEngine.Object;
using Alice.AssetBundle;
using Alice.Data.GvgBattle;
using Alice.Manager.QuestBattle;

namespace Alice.Manager.BattleCommon
{
    /// <summary>
    /// キャラクターやバトル背景などのリソースを格納しておくバッチ
    /// </summary>
    public class BattleResourceManagerFSM : RenvaNix.Core.Common.SingletonMonoBehaviour<BattleResourceManagerFSM>
    {
        //キャラ立ち絵
        public Animator ownSpineContainer;
        //シーン用のカメラをまとめた親オブジェクト
        public Transform SceneCameraGroup;
        public Camera frontSpriteCamera;
        //キャラクター立ち位置
        public Transform characterSlot;
        //キャラクター立ち絵
        public GameObject characterSpine;
        //バトル背景
        public BattleBackgroundSpriteView backgroundGroup;
        //エネミーのロケータ
        public Transform[] enemySlot;
        //エネミー立ち絵
        public GameObject enemySpine_hound;
        /// <summary>
        /// Enemy Spine prefabs are separate fields for each enemy kind rather than an array, so a
        /// new kind needs a new field.
        /// </summary>
        public GameObject enemySpine_golem;
        //たまし
        public GameObject playerTamasi;
        //コンボ番号
        public Sprite[] connectNumber;
        // スキル発動準備の時に使用する
        public GameObject skillReadyEffect;
        //課題攻撃の時に使用する
        public GameObject skillAttackEffect;
        // ゲージが移動する際のゲージボール
        public GameObject gaugeBallPrefab;
        //　ゲージボールの移動位置 
        public Transform[] gaugeBall;
        //　斬りエフェクト＆Particle
        public GameObject giriParticleFast;
        public GameObject giriParticleSlow;
        //HP均すのとそこを参照するために用いるanimatior動かすために使う
        public Animator animator;
        /// <summary>
        /// Plain public int that defaults to zero; nothing in this class reads or writes it.
        /// </summary>
        public int enemyCountCheck;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
