using Alice.Controller.Common;
using Alice.EventHandler.Tutorial;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.YieldInstruction;

namespace Alice.View.Tutorial
{
    /// <summary>
    /// Shows queued lines one at a time and advances on a tap or after 5 seconds; the last line
    /// stays until a tap ends the conversation. A line with IsStop set pauses the run and hands
    /// back the lines still queued.
    /// </summary>
    public class TutorialConversationParts : MonoBehaviour
    {
        [SerializeField]
        private Text conversationText; //会話テキスト
        [SerializeField]
        private GameObject gisinnMaskImage; //ギシンメインタロップ
        [SerializeField]
        private GameObject annkiMaskImage;//アンキメインタロップ
        [SerializeField]
        private RectTransform partsRt; //Parts
        /// <summary>
        /// OnTapScreen sets this, and it is cleared after each line's wait, so one tap advances
        /// only one line.
        /// </summary>
        private bool isNextTalk; //会話を次の段階に続けるかどうか

        /// <summary>
        /// パーツ表示位置指定
        /// </summary>
        /// <param name="yPosition">yPosition表示位置指定int値</param>
        public void SetPartsYPosition(float yPosition = 0)
        {
            partsRt.localPosition = new Vector3(partsRt.localPosition.x, yPosition, partsRt.localPosition.z);
        }

        /// <summary>
        /// 会話実行
        /// </summary>
        /// <param name="conversation">会話一覧を格納したキュー</param>
        /// <param name="onConversationFinished">会話が終わった時に実行させるメソッド</param>
        /// <returns></returns>
        public IEnumerator ExecuteConversation(Queue<TutorialConversationData> conversationQueue, Action onConversationFinished = null, Action<Queue<TutorialConversationData>> onConversationStoped = null)
        {
            //会話テキストがなければ、会話処理しない
            if (conversationText == null)
            {
                yield break;
            }
            isNextTalk = false;

            while (true)
            {
                //会話が残ってるか
                if (conversationQueue.Count > 0)
                {
                    //先に再度確認し、GameObjectがdestroyかどうか確認
                    //再読み込みを行うと、戦闘チュートリアルに入った時のpartsはDestroy
                    if (conversationText == null)
                    {
                        // A destroyed component compares equal to null in Unity, so this stops the
                        // loop once the parts have been torn down.
                        yield break;
                    }

                    TutorialConversationData data = conversationQueue.Dequeue();
                    conversationText.text = data.StoryText;

                    // CharacterType 1 hides the gisinn mask and 2 hides the annki mask. Any other
                    // value leaves both shown.
                    gisinnMaskImage.SetActive(data.CharacterType != 1);
                    annkiMaskImage.SetActive(data.CharacterType != 2);

                    //イベント実行
                    ExecuteTutorialEventByType(data.EventType);

                    //ストップするかどうか
                    if (data.IsStop == 1)
                    {
                        if (onConversationStoped != null)
                        {
                            // This is the same queue, already without the stopped line, so
                            // resuming from it continues with the next line.
                            onConversationStoped(conversationQueue);
                        }
                        // The stopped line stays on screen, and no finish callback runs on this
                        // path.
                        yield break;
                    }
                    else
                    {
                        //次の会話に進む時の判定処理を行う 無限ループ 回避のため、5秒経過したら会話スキップ
                        yield return new WaitUntilOrForSeconds(() => { return isNextTalk; }, 5.0f);
                        // Cleared whether the wait ended by a tap or by the timeout, so a tap made
                        // during one line does not skip the next; a tap on the last line is kept
                        // and ends the conversation.
                        if (conversationQueue.Count > 0)
                        {
                            isNextTalk = false;
                        }
                    }
                }
                else
                {
                    //会話が終わって、会話終了処理を行う
                    if (isNextTalk)
                    {
                        if (onConversationFinished != null)
                        {
                            onConversationFinished();
                        }
                        yield break;
                    }
                    yield return null;
                }
            }
        }

        /// <summary>
        /// 会話を進める時の画面タップ処理
        /// 
        /// </summary>
        public void OnTapScreen()
        {
            isNextTalk = true;
        }

        /// <summary>
        /// チュートリアル処理を行うメソッド
        /// 会話中にスポットライトなどを表示させるチュートリアルはこのメソッドに行う
        /// </summary>
        /// <param name="type"></param>
        private void ExecuteTutorialEventByType(TutorialConversationEventType type)
        {
            // testEvent and any unlisted type send nothing.
            switch (type)
            {
                case TutorialConversationEventType.testEvent:
                    //ここに会話中にスポットライトなどを表示するチュートリアルの処理を入れる
                    //何も表示しない処理以外はEvent送信して行う
                    break;
                case TutorialConversationEventType.beforeQuestTutorialCharacterSpotlightEvent:
                    //新米冒険者ちゃんの設定後、クエスト挑戦ボタン前にキャラクターにスポットライト当たる
                    ExecuteEvents.Execute<IBeforeQuestTutorialCharacterSpotlightEventHandler>(BaseController.Instance.gameObject, null, (reciever, data) => reciever.ExecuteBeforeQuestTutorialCharacterSpotlightEvent());
                    break;
                case TutorialConversationEventType.beforeQuestTutorialStartButtonSpotlightEvent:
                    //新米冒険者ちゃんの設定後、クエスト挑戦ボタン前に挑戦ボタンにスポットライト当たる
                    ExecuteEvents.Execute<IBeforeQuestTutorialStartButtonSpotlightEventHandler>(BaseController.Instance.gameObject, null, (reciever, data) => reciever.ExecuteBeforeQuestTutorialStartButtonSpotlightEvent());
                    break;
                default:
                    break;
            }
        }
    }
}
