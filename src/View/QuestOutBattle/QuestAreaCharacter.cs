/*
 * Builds one character's column on the quest map: the character image, the name, the popup button,
 * up to five chapter buttons, and a vertical root line whose height tracks how far the chapters
 * are unlocked. SetQuestMapQuestAreaView fills in the static state, and SetOpenLine sizes the line
 * for chapters that are already open. OnSetLineAnimation and SetLineAnimation start a coroutine
 * that grows the line, opens the reached button and plays sounds, then triggers that button's
 * reveal. The shared effect objects come from the caller and are handed down to the line view and
 * the buttons.
 */
using System.Collections;
using System.Collections.Generic;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using UnityEngine;

using Alice.Model.Character;
using Config = Alice.Config;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    public class QuestAreaCharacter : MonoBehaviour
    {
        [Header("キャラクター画像")]
        [SerializeField]
        private QuestCharacter questCharacterImage;
        [SerializeField]
        private QuestCharacterNameValue questCharacterNameValue;
        [Header("章ボタンリスト")]
        [SerializeField]
        private QuestAreaButton[] questAreaButtonList;
        [Header("ライン演出関連")]
        [SerializeField]
        private QuestEffectLineAreaView questEffectLineAreaView;
        [SerializeField]
        private GameObject questRootLineImage;
        [Header("キャラバッジリスト")]
        [SerializeField]
        private QuestCharacterBatchView[] questCharacterBatchPartsList;
        
        /// <summary>
        /// Both sound configs are resolved from the container at the point where their sounds first
        /// play.
        /// </summary>
        private ICommonSeConfig commonSeSoundConfig;
        private Config.QuestOutBattle.IQuestOutBattleSoundConfig questOutBattleSoundConfig;

        // ルート演出からボタン演出までの時間
        [Header("ルート演出からボタン演出までの時間")]
        private float waitTime1 = 1.0f;
        // ボタン演出からNewChapter演出までの時間
        [Header("ボタン演出からNewChapter演出までの時間")]
        private float waitTime2 = 2.0f;

        [SerializeField]
        private QuestCharacterShowPopupButton questCharacterShowPopupButton;

        public void SetQuestMapQuestAreaView(List<QuestAreaModel> questAreaModelList, CharacterModel characterModel,GameObject effectQuestRootLine, GameObject effectQuestSmallButtonOpen,GameObject effectQuestMiddleButtonOpen,GameObject batchEffectImageBG,GameObject batchEffectImage)
        {
            questEffectLineAreaView.SetEffectQuestRootLine(effectQuestRootLine);

            
            // If the list is empty or its first area is coming soon, the coming-soon name is shown
            // and the popup button is disabled. If the first area is open but characterModel is
            // null, the name and the popup data are left unset.
            if ((questAreaModelList.Count > 0) && (!questAreaModelList[0].IsComingSoon))
            {
                //キャラ未実装orComingNESTならタップ不可
                if (characterModel != null)
                {
                    questCharacterShowPopupButton.SetData(characterModel.CharacterUniqueId);

                    questCharacterNameValue.SetQuestCharacterNameValueView(characterModel.CharacterUniqueEnglishName);
                }
            }
            else
            {
                questCharacterNameValue.SetQuestCharacterNameValueView(Config.QuestOutBattleDefine.commingSoonText);
                questCharacterShowPopupButton.enabled = false;
            }
            // Show()はキャラのデータがない時はインスタンスを出す処理が始まらないからSetXViewで実行するかを判断するのは不正解
            questCharacterImage.Show();

            // Chapterボタン設定

            if (questAreaModelList.Count >= 1)
            {
                // Buttons are filled in list order, one per model, up to five; any model beyond
                // the fifth is ignored.
                questAreaButtonList[0].SetQuestAreaButtonView(questAreaModelList[0], effectQuestSmallButtonOpen, effectQuestMiddleButtonOpen, batchEffectImageBG, batchEffectImage);
            }
            if (questAreaModelList.Count >= 2)
            {
                questAreaButtonList[1].SetQuestAreaButtonView(questAreaModelList[1], effectQuestSmallButtonOpen, effectQuestMiddleButtonOpen, batchEffectImageBG, batchEffectImage);
            }
            if (questAreaModelList.Count >= 3)
            {
                questAreaButtonList[2].SetQuestAreaButtonView(questAreaModelList[2], effectQuestSmallButtonOpen, effectQuestMiddleButtonOpen, batchEffectImageBG, batchEffectImage);
            }
            if (questAreaModelList.Count >= 4)
            {
                questAreaButtonList[3].SetQuestAreaButtonView(questAreaModelList[3], effectQuestSmallButtonOpen, effectQuestMiddleButtonOpen, batchEffectImageBG, batchEffectImage);
            }
            if (questAreaModelList.Count >= 5)
            {
                questAreaButtonList[4].SetQuestAreaButtonView(questAreaModelList[4], effectQuestSmallButtonOpen, effectQuestMiddleButtonOpen, batchEffectImageBG, batchEffectImage);
            }
        }

        public void OnSetLineAnimation(int lineNum, QuestMapGroupType mapGroupType,bool isComingSoonNewReachedArea)
        {
            // This variant always allows the area-release reveal at the end of the animation.
            StartCoroutine(SetOpenLineAnimation(lineNum, mapGroupType, isComingSoonNewReachedArea, true));
        }

        public void SetLineAnimation(int lineNum, QuestMapGroupType mapGroupType, bool isComingSoonNewReachedArea,bool canDisplayNewAreaReleasePopup)
        {
            StartCoroutine(SetOpenLineAnimation(lineNum, mapGroupType, isComingSoonNewReachedArea, canDisplayNewAreaReleasePopup));
        }

        // 遅延処理
        private IEnumerator SetOpenLineAnimation(int lineNum, QuestMapGroupType mapGroupType,bool isComingSoonNewReachedArea,bool canDisplayNewAreaReleasePopup)
        {
            // Values 0 to 4 grow the line to that chapter. A value of 5 or more only waits and
            // then closes button lineNum - 1. For example, 5 closes button 4 with the story
            // reveal.
            if (lineNum < 5)
            {
                // 解禁中のライン長さ初期化
                if(lineNum == 0)
                {
                    // For the first chapter the line starts at zero height so that it grows from
                    // nothing.
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 0);
                }

                // ルート：加算演出開始
                questEffectLineAreaView.AnimationStart(lineNum);
                // ルート展開演出後
                yield return new WaitForSeconds(waitTime1);

                // 演出後のクエストボタンを表示
                if (!isComingSoonNewReachedArea)
                {
                    // A coming-soon target keeps its locked button; the line and the sound still
                    // play.
                    questAreaButtonList[lineNum].OnSetQuestButtonEffectOpen();
                }
                questRootLineImage.SetActive(true);
                commonSeSoundConfig = Aries.Common.DefaultContainer.Resolve<ICommonSeConfig>();
                SingletonMonoBehaviour<SoundManager>.Instance.Play(commonSeSoundConfig.SeUnlockAnimation);

                // 解禁中のライン長さ設定
                if (lineNum == 0)
                {
                    // These heights (37, 158, 270, 388, 506 for chapters 0 to 4) match
                    // SetOpenLine, so the animated end state equals the static one.
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 37f);
                }
                else if (lineNum == 1)
                {
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 158f);
                }
                else if (lineNum == 2)
                {
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 270f);
                }
                else if (lineNum == 3)
                {
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 388f);
                }
                else if (lineNum == 4)
                {
                    questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 506f);
                }

                // Without the popup the coroutine stops here, so the button reveal and the effect
                // line's AnimationEnd do not run.
                if (!canDisplayNewAreaReleasePopup)
                {
                    yield break;
                }
                // 1周年の例のスクロール条件だとComingSoonのエリアに来ることもあるが，かっこわるいので回避
                if (isComingSoonNewReachedArea)
                {
                    yield break;
                }

                // クエストマップ解放演出
                SingletonMonoBehaviour<SoundManager>.Instance.LoadCueSheet("se_quest");
                questOutBattleSoundConfig = Aries.Common.DefaultContainer.Resolve<Config.QuestOutBattle.IQuestOutBattleSoundConfig>();
                SingletonMonoBehaviour<SoundManager>.Instance.Play(questOutBattleSoundConfig.SeQuestAreaMenuAreaRelease);

                // 解放演出開始まで待機
                yield return new WaitForSeconds(waitTime2);
                // lineNum is below 5 here, so the button plays the chapter reveal.
                questAreaButtonList[lineNum].OnSetQuestButtonEffectClose(lineNum);

                // ルート：加算演出終了
                questEffectLineAreaView.AnimationEnd();
            }
            else
            {
                yield return new WaitForSeconds(waitTime1);
                questAreaButtonList[lineNum - 1].OnSetQuestButtonEffectClose(lineNum);
            }
        }

        public void SetOpenLine(int lineNum)
        {
            // 開放済み以下
            questRootLineImage.SetActive(true);
            // Values outside 0 to 4 still activate the line but keep its previous size.
            if (lineNum == 0)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 37f);
            }
            else if (lineNum == 1)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 158f);
            }
            else if (lineNum == 2)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 270f);
            }
            else if (lineNum == 3)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 388f);
            }
            else if (lineNum == 4)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31f, 506f);
            }
        }
    }
}
