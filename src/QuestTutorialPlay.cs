/*
 * Main tutorial play state. Each time it begins it starts a coroutine that checks the controller
 * once per frame, and OnStateEnd stops that coroutine. The coroutine shows a guide when the
 * tutorial number goes up. When all enemies are beaten it either shows a talk before the next
 * wave, moves to the next wave, or finishes. On the last wave, once a single enemy is left, it
 * brings in the boss once. Skill attacks received in this state are passed on to the controller.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.View.Quest;
using Arbor;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

public class QuestTutorialPlay : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private StateLink onTimeover;
    [SerializeField] private StateLink onShowGuide;
    [SerializeField] private StateLink onNextWave;
    [SerializeField] private QuestTutorialController controller;
    [SerializeField] private Text limitTime;
    
    private int currentTutorialNum;
    public float timeCheck = 600f;
    private bool checkLastWaveInit;

    private IEnumerator decreaseTimeRemaining;

    public override void OnStateBegin()
    {
        // The first time this state begins on wave 3, the guide number is forced to 6. The flag
        // makes sure this happens only once for this component.
        if (controller.waveNumber == 3 && !checkLastWaveInit)
        {
            checkLastWaveInit = true;
            controller.tutorialGuideNumber = 6;
        }
        
        
        // The enumerator is kept so that OnStateEnd can stop this exact coroutine.
        decreaseTimeRemaining = DecreaseTimeRemaining();
        StartCoroutine(decreaseTimeRemaining);
    }

    public override void OnStateEnd()
    {
        // The null check covers the case where the state ends before it has ever begun.
        if (decreaseTimeRemaining != null) StopCoroutine(decreaseTimeRemaining);
    }
    
    public override void OnSkillAttack(int CardDataId, int cardMstId)
    {
        controller.StartSkill(CardDataId,cardMstId);
    }

    private IEnumerator DecreaseTimeRemaining()
    {
        while (true)
        {
            // currentTutorialNum starts at 0 and only rises. For example, if the controller
            // reports 2 while the cached value is 1, the cache becomes 2 and the guide is shown
            // once.
            if (controller.GetTutorialNumber() > currentTutorialNum)
            {
                currentTutorialNum = controller.GetTutorialNumber();
                controller.TutorialGuideIn();

                Transition(onShowGuide);
            }

            
            // This branch runs when no enemies are left. If more waves remain, the first pass
            // shows a talk, and once the flag is set the next pass moves to the next wave. On the
            // last wave it finishes.
            if (controller.enemyCount < 1)
            {
                if (controller.waveNumber < controller.totalWaveNumber)
                {
                    if (!controller.beforeWaveTransitionTalk)
                    {
                        controller.beforeWaveTransitionTalk = true;
                        controller.tutorialGuideNumber++;
                        
                        // The new number is cached straight after the increment, so the check
                        // above does not show the same guide a second time.
                        currentTutorialNum = controller.GetTutorialNumber();
                        controller.TutorialGuideIn();
                        
                        Transition(onShowGuide);
                    }
                    else
                    {
                        Transition(onNextWave);    
                    }
                }
                else
                {
                    Transition(onFinish);    
                }                
            }
            
            // On the final wave, when exactly one enemy is left, the boss appears once. Enemy
            // touches are turned off before the boss appears.
            if (!controller.lastBossInit && controller.enemyCount == 1 && controller.waveNumber == controller.totalWaveNumber)
            {
                controller.lastBossInit = true;
                controller.isEnemyTouchable = false;
                controller.BossEnemyAppear();
            }
            
            // Waits one frame, so all of the checks above run once per frame.
            yield return null;
        }
    }
}
