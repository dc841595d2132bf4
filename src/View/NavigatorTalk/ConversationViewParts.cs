/*
 * Drives a navigator conversation panel with two navigator balloons and two answer balloons. SetUI
 * hides every balloon, restores the answer layout captured on the first call and substitutes the
 * user's name into the texts. It then shows the balloon for the navigator type and, for talk types
 * 2 and 3, the answer balloons, centring and widening a lone answer. Separately, Init selects and
 * orders voice lines, Next plays one line per call until they run out, and End stops the voice and
 * clears every balloon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using RenvaNix.Util;
using Alice.Model.Gacha;
using Alice.Controller.Common;
using Alice.View.Gacha;
using Alice.View.Common;
using DG.Tweening;
using Alice.Model.NavigatorTalk;
using Alice.Model.User;
using Aries.Common;

namespace Alice.View.NavigatorTalk
{
	/// <summary>
	/// ナビゲータ会話パーツクラス
	/// </summary>
	public class ConversationViewParts : MonoBehaviour
	{
        /// <summary> 左のキャラ </summary>
        private const int leftCharacterCode = 2;
        /// <summary> 上に出す会話番号 </summary>
        private const int upSerifCode = 1;
        /// <summary> 会話のリスト </summary>
        private IEnumerable<GachaSerifMstModel> serifList;
        /// <summary> 何番目の会話か </summary>
        private int currentIndex;
        /// <summary> 疑問のナビの会話 </summary>
        [SerializeField] GachaBalloonView gisinnBalloonView;
        /// <summary> アンキのナビの会話 </summary>
        [SerializeField] GachaBalloonView annkiBalloonView;
        /// <summary> 回答ボタンA </summary>
        [SerializeField] GachaBalloonView answer1BalloonView;
        /// <summary> 回答ボタンB </summary>
        [SerializeField] GachaBalloonView answer2BalloonView;
        /// <summary> 現在再生中のボイス情報 </summary>
        private SoundPlayData currentVoice;
        /// <summary> 回答ボタンの元の配置を保持済みか </summary>
        private bool answerLayoutSaved;
        /// <summary> 回答ボタンAの元の位置 </summary>
        private Vector3 answer1BasePos;
        /// <summary> 回答ボタンAの元のサイズ </summary>
        private Vector2 answer1BaseSize;
        /// <summary> 回答ボタンBの元の位置 </summary>
        private Vector3 answer2BasePos;
        /// <summary> 回答ボタンBの元のサイズ </summary>
        private Vector2 answer2BaseSize;
        /// <summary> 回答ボタンAのテキストの元のサイズ </summary>
        private Vector2 answer1TextBaseSize;
        /// <summary> 回答ボタンBのテキストの元のサイズ </summary>
        private Vector2 answer2TextBaseSize;

        /// <summary>
        /// UIのセット
        /// </summary>
        /// <param name="talkData">会話マスタ</param>
        public void SetUI(NavigatorTalkStoryMstModel talkData)
        {
            //初期状態に戻す
            gisinnBalloonView.gameObject.SetActive(false);
            annkiBalloonView.gameObject.SetActive(false);
            // All four balloons start hidden, so only those the talk data selects below become
            // visible. A navigator type that is neither Gisinn nor Annki shows no navigator
            // balloon.
            answer1BalloonView.gameObject.SetActive(false);
            answer2BalloonView.gameObject.SetActive(false);
            //回答ボタンの位置とサイズを元に戻す
            if (!answerLayoutSaved)
            {
                // The first call records each answer balloon's position, size and inner text size,
                // and every later call restores from these values. This is needed because the
                // single-answer case below moves and widens a balloon, and that change would
                // otherwise carry into the next talk. The capture happens only once, so the first
                // call must see the untouched layout.
                answer1BasePos = answer1BalloonView.gameObject.transform.localPosition;
                answer1BaseSize = answer1BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta;
                answer2BasePos = answer2BalloonView.gameObject.transform.localPosition;
                answer2BaseSize = answer2BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta;
                // Passing true lets GetComponentInChildren find an inactive
                // HyphenationTextComponent, which matters because the balloons were just
                // deactivated.
                answer1TextBaseSize = answer1BalloonView.GetComponentInChildren<HyphenationTextComponent>(true).GetComponent<RectTransform>().sizeDelta;
                answer2TextBaseSize = answer2BalloonView.GetComponentInChildren<HyphenationTextComponent>(true).GetComponent<RectTransform>().sizeDelta;
                answerLayoutSaved = true;
            }
            // The restore runs on every call, including the first, so centring below always starts
            // from the captured base values.
            answer1BalloonView.gameObject.transform.localPosition = answer1BasePos;
            answer1BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta = answer1BaseSize;
            answer1BalloonView.ChangeSize(answer1TextBaseSize);
            answer2BalloonView.gameObject.transform.localPosition = answer2BasePos;
            answer2BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta = answer2BaseSize;
            answer2BalloonView.ChangeSize(answer2TextBaseSize);

            //ユーザーの名前を取得しとく
            var userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
            var naviText = talkData.NavigatorText;
            // Unlike the answer texts, the navigator text is substituted even when the user's name
            // is empty; without a user model the placeholder is left as is.
            if (userModel != null)
            {
                //ナビゲータ会話内にユーザー名が入っていたら入れ替える
                naviText = naviText.Replace("＜玩家名稱＞", userModel.Name);
            }

            //ナビの台詞表示
            if (talkData.NavigatorType == (int)NavigatorTalkStorNavigatorType.Gisinn)
            {
                //疑問ナビ
                gisinnBalloonView.SetUI(naviText);
                gisinnBalloonView.gameObject.SetActive(true);
            }
            else if(talkData.NavigatorType == (int)NavigatorTalkStorNavigatorType.Annki)
            {
                //アンキナビ
                annkiBalloonView.SetUI(naviText);
                annkiBalloonView.gameObject.SetActive(true);
            }

            //選択肢タイプだったら選択肢を出す
            if (talkData.TalkType == 2 || talkData.TalkType == 3)
            {
                //選択肢出す
                //回答ボタンA
                if (talkData.QuestionTextA.Length > 0)
                {
                    //ユーザー名の入れ替え
                    string answer1Text = talkData.QuestionTextA;
                    // Answer texts are substituted only for a non-empty name, so an empty name
                    // leaves the placeholder in the answer.
                    if (userModel != null && userModel.Name.Length > 0)
                    {
                        answer1Text = answer1Text.Replace("＜玩家名稱＞", userModel.Name);
                    }
                    answer1BalloonView.SetUI(answer1Text);
                    // When only answer A has text, it is centred by moving it and fixing its
                    // width.
                    if (talkData.QuestionTextB.Length == 0)
                    {
                        //片方のみの場合は真ん中にもってくる
                        Vector3 screenDataPos = answer1BalloonView.gameObject.transform.localPosition;
                        // The balloon moves down 55 units from its restored base position, so a
                        // base y of 100 becomes 45.
                        screenDataPos.y += -55;
                        answer1BalloonView.gameObject.transform.localPosition = screenDataPos;
                        Vector2 sizeDelta = answer1BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta;
                        sizeDelta.x = 280f;
                        answer1BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta = sizeDelta;
                        // ChangeSize receives the balloon's new sizeDelta, with x set to 280 and y
                        // kept, rather than the saved text size used during the reset.
                        answer1BalloonView.ChangeSize(sizeDelta);
                    }
                    answer1BalloonView.gameObject.SetActive(true);
                }
                //回答ボタンB
                if (talkData.QuestionTextB.Length > 0)
                {
                    //ユーザー名の入れ替え
                    string answer2Text = talkData.QuestionTextB;
                    if (userModel != null && userModel.Name.Length > 0)
                    {
                        answer2Text = answer2Text.Replace("＜玩家名稱＞", userModel.Name);
                    }
                    answer2BalloonView.SetUI(answer2Text);
                    // In the mirror case, a lone answer B moves up by 55 and gets the same 280
                    // width.
                    if (talkData.QuestionTextA.Length == 0)
                    {
                        //片方のみの場合は真ん中にもってくる
                        Vector3 screenDataPos = answer2BalloonView.gameObject.transform.localPosition;
                        screenDataPos.y += 55;
                        answer2BalloonView.gameObject.transform.localPosition = screenDataPos;
                        Vector2 sizeDelta = answer2BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta;
                        sizeDelta.x = 280f;
                        answer2BalloonView.gameObject.GetComponent<RectTransform>().sizeDelta = sizeDelta;
                        answer2BalloonView.ChangeSize(sizeDelta);
                    }
                    answer2BalloonView.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="gachaMstContainer">ガチャマスタコンテナ</param>
        /// <param name="serifType">初期か通常か</param>
        private void Init(GachaMstContainer gachaMstContainer, int serifType)
        {
            // Lines of the given serifType are sorted by serifOrder. The query is deferred, so it
            // is evaluated again each time Next calls Count or ElementAt.
            serifList = gachaMstContainer.GachaSerifMstModelList.Where(item => item.gachaSerifMstRecord.serifType == serifType).OrderBy(item => item.gachaSerifMstRecord.serifOrder);
            // Resetting to 0 means the following Next plays the first selected line.
            currentIndex = 0;
            currentVoice = null;
            // The cue sheet loaded is that of the first record in the unfiltered list, while Next
            // plays each line with its own cueSeat. An empty list makes FirstOrDefault return
            // null, and this line then throws.
            SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet(gachaMstContainer.GachaSerifMstModelList.FirstOrDefault().gachaSerifMstRecord.cueSeat, true, false);
        }

        /// <summary>
        /// 終了
        /// </summary>
        public void End()
        {
            // 再生中のボイスを止める
            StopCurrentVoice();
            // End clears each balloon's text as well as hiding it, whereas SetUI only hides the
            // balloons before refilling them.
            gisinnBalloonView.SetUI(String.Empty);
            gisinnBalloonView.gameObject.SetActive(false);
            annkiBalloonView.SetUI(String.Empty);
            annkiBalloonView.gameObject.SetActive(false);
            answer1BalloonView.SetUI(String.Empty);
            answer1BalloonView.gameObject.SetActive(false);
            answer2BalloonView.SetUI(String.Empty);
            answer2BalloonView.gameObject.SetActive(false);
        }

        /// <summary>
        /// 次へ
        /// </summary>
        public void Next()
        {
            // The previous line's voice is stopped first, even when the sequence has already
            // ended.
            StopCurrentVoice();
            // Past the last line, or with no lines loaded, Next falls through to End. currentIndex
            // is not advanced then, so each further call calls End again.
            if (CollectionUtil.IsNullOrEmpty(serifList) || currentIndex >= serifList.Count())
            {
                End();
                return;
            }

            var gachaSerifMstModel = serifList.ElementAt(currentIndex);
            // currentVoice keeps the playing line so that the next Next or End can stop it.
            currentVoice = new SoundPlayData(gachaSerifMstModel.gachaSerifMstRecord.cueSeat, gachaSerifMstModel.gachaSerifMstRecord.cueName);
            // ボイスの再生
            SingletonMonoBehaviour<SoundManager>.Instance.Play(currentVoice, false);

            // The index advances after playing, so with three lines the calls play indices 0, 1
            // and 2, and the fourth call ends the conversation.
            currentIndex++;
        }

        /// <summary>
        /// 現在のボイスの停止
        /// </summary>
        private void StopCurrentVoice()
        {
            // ReferenceEquals tests for null directly, bypassing any equality overload.
            // currentVoice is not cleared after stopping, so Stop can be called again on the same
            // data.
            if (!ReferenceEquals(null, currentVoice))
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Stop(currentVoice);
            }
        }

        /// <summary>
        /// キャラ名と、serifPositionでどこの位置に出すかを判定
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="serif">ガチャ会話マスタ</param>
        private GachaBalloonView.BalloonPosition GetPosition(GachaSerifMstModel serif)
        {
            // Character code 2 places the balloon on the left and any other code on the right.
            // serifPosition 1 places it up and any other value down, so character 2 at position 0
            // gives DownLeft.
            if (serif.gachaSerifMstRecord.naviCharacter == leftCharacterCode)
            {
                if (serif.gachaSerifMstRecord.serifPosition == upSerifCode)
                {
                    return GachaBalloonView.BalloonPosition.UpLeft;
                }
                else
                {
                    return GachaBalloonView.BalloonPosition.DownLeft;
                }
            }
            else
            {
                if (serif.gachaSerifMstRecord.serifPosition == upSerifCode)
                {
                    return GachaBalloonView.BalloonPosition.UpRight;
                }
                else
                {
                    return GachaBalloonView.BalloonPosition.DownRight;
                }
            }
        }
    }
}
