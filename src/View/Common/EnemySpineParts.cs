/*
 * Hosts an enemy Spine object that the EnemySpineObjectFactory singleton creates asynchronously.
 * Setup requests the enemy, and the completion callback parents the result under this object,
 * invokes the caller's callback, then sets an Animator mode from the rarity. SetEnemyShadow only
 * takes effect after that callback has stored the objects. OnDestroy and StopCreateEnemyCoroutine
 * both ask the factory to stop creating.
 */
using System;
using UnityEngine;
using RenvaNix.Core.Common;
using UnityEngine.UI;
using Aries;
using Aries.Common;
using RenvaNix.Core.Extension;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Common;
using Alice.Config;
using Alice.Config.Card;
using Alice.Config.Battle;
using Alice.Model;
using Alice.Model.Common;
using Alice.Model.Card;
using Alice.Model.Guild;
using Alice.View;
using Alice.View.Common;
using Alice.View.Card;
using Alice.View.Friend;
using Alice.View.QuestBattle;
using Alice.View.CardMerge;
using Alice.View.Gacha;
using Alice.View.Quest;

namespace Alice.View.Common
{
	public class EnemySpineParts : MonoBehaviour
	{
        /// <summary>
        /// エネミーのスパインオブジェクト
        /// </summary>
        private GameObject enemySpineObj = null;
        private GameObject enemySpineShadowObj = null;
        private EnemySpineManager enemySpineManager = null;

        /// <summary>
        /// Editor動作時にコルーチンが停止されるのでデストロイ時に処理を止める
        /// </summary>
        private bool mustDestroyOnDisable = true;

        public void Setup(int enemyKind, int enemyKindDetail, int attributeType, int modeType, CardRefineRarity rarity = CardRefineRarity.All, bool deletion = false, bool dispShadow = true, EnemySpineShader shaderType = EnemySpineShader.Skeleton, Action<EnemySpineManager> callback = null, bool mustDestroyOnDisable = true)
        {
            // Stored before the load starts, so OnDestroy follows the caller's choice even while
            // the load is still running.
            this.mustDestroyOnDisable = mustDestroyOnDisable;

            SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.CreateEnemy(enemyKind, enemyKindDetail, (BattleConfig.AttributeType)attributeType, modeType, deletion, dispShadow, shaderType, (EnemySpineManager res) =>
            {
                enemySpineManager = res;
                enemySpineObj = enemySpineManager.gameObject;

                // This component may be destroyed before the load finishes; Unity's overloaded ==
                // then reports it as null, and the new object is destroyed instead of being
                // parented.
                if(this == null)
                {
                    Destroy(this.enemySpineObj);
                    this.enemySpineObj = null;
                    return;
                }

                enemySpineObj.transform.SetParent(transform, false);

                // The caller's callback runs before ModeNum is written below.
                if(!object.ReferenceEquals(callback, null))
                {
                    callback(enemySpineManager);
                }

                // Rarity S sets ModeNum to 2, any value ordered at or above SS sets it to 1, and
                // every other value leaves ModeNum untouched.
                if (rarity == CardRefineRarity.S)
                {
                    Debug.Log("CardRefineRarity.S".WithColor("yellow"));
                    enemySpineManager.EnemySpineObject.GetComponent<Animator>().SetInteger("ModeNum", 2);
                }
                else if (rarity >= CardRefineRarity.SS)
                {
                    Debug.Log("CardRefineRarity.SS".WithColor("yellow"));
                    enemySpineManager.EnemySpineObject.GetComponent<Animator>().SetInteger("ModeNum", 1);
                }
            }, "FrontSprite");
        }

        public void SetEnemyShadow(bool isActive)
        {
            if (enemySpineObj == null) return;

            // The shadow object is fetched once and cached; a call made before the load completes
            // returns without effect.
            if (enemySpineShadowObj == null)
            {
                enemySpineShadowObj = enemySpineManager.ShadowObject.gameObject;
            }
            enemySpineShadowObj.SetActive(isActive);
        }

        private void OnDestroy()
        {
            // When the flag is false, a pending load keeps running, and the this == null check in
            // its callback cleans it up.
            if (this.mustDestroyOnDisable)
            {
                SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.StopCreateEnemy();
            }
        }

        public void StopCreateEnemyCoroutine()
        {
            SingletonMonoBehaviour<EnemySpineObjectFactory>.Instance.StopCreateEnemy();
        }
    }
}
