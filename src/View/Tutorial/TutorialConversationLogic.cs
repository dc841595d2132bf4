/*
 * Creates and drives the tutorial conversation overlay: SetConversation loads the conversation
 * prefab, places it under a parent and starts its coroutine over a copy of the data list;
 * ReStartTutorialConversation resumes a run that was stopped, and DestoryConversationParts removes
 * the overlay. Both later calls work on the instance from the most recent SetConversation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Aries.Coroutines;
using Alice.Controller.Common;
using Alice.EventHandler.Tutorial;
using Alice.Util;
using Alice.View.Common;

namespace Alice.View.Tutorial
{
    public class TutorialConversationLogic
    {
        GameObject tutorialConversationParts;
        TutorialConversationParts tutorialConversationPartsClass;

        /// <summary>
        /// チュートリアル会話作成
        /// </summary>
        /// <param name="tutorialConversationDataList">TutorialConversationDataのリスト</param>
        /// <param name="parent">親Prefabを生成する時の親Transform</param>
        /// <param name="OnConversationFinished">会話が終わった時のコールバックメソッド</param>
        /// <param name="yPosition">会話Prefabが表示される位置</param>
        public void SetConversation(List<TutorialConversationData> tutorialConversationDataList,Transform parent,System.Action OnConversationFinished = null,System.Action<Queue<TutorialConversationData>> onConversationStoped = null, float yPosition = 0)
        {
            // An empty list creates nothing and leaves the fields from any earlier call as they
            // were, so the other methods then act on the instance from that earlier call, if any.
            if(tutorialConversationDataList.Count > 0)
            {
                Queue<TutorialConversationData> conversationQueue = new Queue<TutorialConversationData>(tutorialConversationDataList);
                tutorialConversationParts = Object.Instantiate(Resources.Load("Prefab/Alice/Tutorial/TutorialConversationParts")) as GameObject;
                // TutorialConversationPrefab 生成
                tutorialConversationParts.transform.SetParent(parent, false);
                // Index 0 makes it the first sibling, which draws it behind the parent's other UI
                // children.
                tutorialConversationParts.transform.SetSiblingIndex(0);
                tutorialConversationPartsClass = tutorialConversationParts.GetComponent<TutorialConversationParts>();
                tutorialConversationPartsClass.SetPartsYPosition(yPosition);
                tutorialConversationPartsClass.ExecuteConversation(conversationQueue,OnConversationFinished,onConversationStoped).Process();
            }
        }

        /// <summary>
        /// Expects the queue handed to the stop callback of an earlier run; no stop callback is
        /// passed here, so a further stop line just ends the run.
        /// </summary>
        public void ReStartTutorialConversation (Queue<TutorialConversationData> remainConversationQueue, System.Action OnConversationFinished = null)
        {
            tutorialConversationPartsClass.ExecuteConversation(remainConversationQueue, OnConversationFinished).Process();
        }

        /// <summary>
        /// Prefab削除処理
        /// 直前会話Prefab
        /// </summary>
        public void DestoryConversationParts()
        {
            if(tutorialConversationParts != null)
                Object.Destroy(tutorialConversationParts);
        }
    }
}
