/*
 * Handles an Appear animation event in clean mode. When the SpineEnemy on the same object has a
 * ModeType above zero, it uses Unity's ExecuteEvents to send the enemy-appear effect to the
 * ICleanPlayEventHandler on the BaseController singleton's GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Spine.Unity;
using Alice.Controller.Common;

namespace Alice.View.Character
{
    /// <summary>
    /// キャラクターリソースに設定されたSpineの特定フレーム実行イベントを受け取るクラス
    /// </summary>
    public class SpineMecanimEventsInClean : MonoBehaviour
    {
        public void Appear()
        {
            if (transform.GetComponent<Common.SpineEnemy>().ModeType > 0)
            {
                // エネミー・エフェクト消化
                ExecuteEvents.Execute<Alice.EventHandler.Clean.ICleanPlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
                {
                    // The effect is placed at the parent's world position, not this object's.
                    controller.OnEnemyAppearEffect(transform.parent.position);
                });
            }
        }
    }
}
