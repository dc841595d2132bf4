/*
 * Starts the tutorial gacha screen: Start hides the talk objects, then runs two timed coroutines
 * side by side, one showing the silent conversation prefab and later handing the talk data to the
 * navigator talk component, the other speeding the gear animation up and back down. Both timers
 * count from Start.
 */
using Alice.Controller.Common;
using Alice.Util;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Tutorial
{
    public class TutorialGachaStart : MonoBehaviour
    {
        [SerializeField]
        private GameObject tutorialGachaStart; //グッズガシャ動かないチュートリアル会話Prefab
        [SerializeField]
        private GameObject navigatorTalkParts; //通常会話
        [SerializeField]
        private Animator tutorialGacha_gear_loop; //ガシャ歯車画像再生アニメーター
        [Header("ギシンとアンキが出るまでの待ち時間")]
        [SerializeField]
        private float navigatorTalkPartsWaitTime;
        [Header("歯車速くするまでの待ち時間")]
        [SerializeField]
        private float gearLoopFastWaitTime;
        [Header("歯車速度戻すまでの待ち時間")]
        [SerializeField]
        private float gearLoopWaitTime;
        NavigatorTalkControllerExtension naviExtension;
        /// <summary>
        /// A single line for Gishin, talk index 0, passed to the navigator talk component after the
        /// wait.
        /// </summary>
        List<NavigatorTalkData> talkDataList = new List<NavigatorTalkData>
        {
            new NavigatorTalkData { navigatorType = NavigatorType.Gishin, talkIndex = 0 ,cueName = "cv_tutorial@001"},
        };

        void Start()
        {
            //各Prefab等初期化
            tutorialGachaStart.SetActive(false);
            navigatorTalkParts.SetActive(false);
            tutorialGacha_gear_loop.SetBool("isFast", false);
            //ガシャ歯車画像再生開始
            StartCoroutine("TutorialGachaGearLoop");
            //チュートリアル会話 待ち時間後に始まる
            StartCoroutine("TutorialStart");
        }

        /// <summary>
        /// 初回ログイン後自動でガシャチュートリアル会話始まる処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator TutorialStart()
        {
            //会話中アクティブ
            tutorialGachaStart.SetActive(true);
            //一般会話はまだ、アクティブにしない
            //会話は会話なしのPrefabから始まる、待ち時間後に会話あるPrefabに会話渡し、会話始まる
            yield return new WaitForSeconds(navigatorTalkPartsWaitTime);
            // The talk component must be on this same GameObject.
            naviExtension = GetComponent<NavigatorTalkControllerExtension>();
            naviExtension.Initialize(talkDataList, true);
            yield return null;
        }

        /// <summary>
        /// ガシャ歯車再生処理
        /// </summary>
        /// <returns></returns>
        private IEnumerator TutorialGachaGearLoop()
        {
            //ガシャ歯車再生画像アニメーションを速くする
            yield return new WaitForSeconds(gearLoopFastWaitTime);
            // Example: with gearLoopFastWaitTime 2 and gearLoopWaitTime 3, the gear runs fast from
            // 2 to 5 seconds after Start.
            tutorialGacha_gear_loop.SetBool("isFast", true);
            //ガシャ歯車再生画像アニメーションの速度を戻す
            yield return new WaitForSeconds(gearLoopWaitTime);
            tutorialGacha_gear_loop.SetBool("isFast", false);
        }
    }
}
