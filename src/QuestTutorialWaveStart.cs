/*
 * Wave-start tutorial state whose behaviour depends on whether it has run before. The first time
 * it begins, it plays the quest-start direction and waits for that direction's callback. On every
 * later begin it adds one to the wave number, plays the wave-start direction and waits one second.
 * Both paths then refresh the wave number display and move on through onFinish.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using Alice.View.QuestBattle;
using Arbor;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

public class QuestTutorialWaveStart : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private QuestTutorialController controller;
    [SerializeField] private QuestBattleDirectionContainerView directionContainerView;
    /// <summary>
    /// This starts true so that only the first entry plays the quest-start direction.
    /// </summary>
    private bool startCheck = true;

    void Start()
    {
    }

    public IEnumerator StartStageInit(bool isStart)
    {
        if (isStart)
        {
            // The flag is cleared before the direction plays, so every later entry goes to the
            // wave-advance branch.
            startCheck = false;
            var isFinishDirection = false;
            directionContainerView.PlayQuestStartTutorial(() => { isFinishDirection = true; }, controller.waveNumber, controller.totalWaveNumber);
            yield return new WaitUntil(() => isFinishDirection);
        }
        else
        {
            // The wave number is advanced here. For example, wave 1 becomes wave 2, and the
            // direction then shows 2 out of the total.
            controller.waveNumber += 1;
            directionContainerView.PlayWaveStartTutorial(controller.waveNumber, controller.totalWaveNumber);
            yield return new WaitForSeconds(1f);
        }
        
        controller.WaveNumberView();
        
        Transition(onFinish);
    }


    public override void OnStateAwake()
    {
    }

    public override void OnStateBegin()
    {
        StartCoroutine(StartStageInit(startCheck));
    }

    public override void OnStateEnd()
    {
    }
    
    void Update()
    {
    }
    
}
