/*
 * Handles an Appear animation event in the recovery view. When the SpineEnemy on the same object
 * has an Attribute above zero, it asks the inspector-assigned SpRecoveryController to play the
 * enemy appear effect at the parent's position.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;
using Alice.View.GvgBattle;

namespace Alice.View.Character
{
    /// <summary>
    /// キャラクターリソースに設定されたSpineの特定フレーム実行イベントを受け取るクラス
    /// </summary>
    public class SpineMecanimEventsInRecovery : MonoBehaviour
    {
        public GvgRecoverySpPlayView SpRecoveryController;
        public void Appear()
        {
            if (transform.GetComponent<Common.SpineEnemy>().Attribute > 0)
            {
                SpRecoveryController.EnemyAppearEffect(transform.parent.position);
            }
        }
    }
}
