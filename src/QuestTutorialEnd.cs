/*
 * Final tutorial state: it plays a battle sound, runs the quest-clear direction and waits for its
 * callback. It then starts the player's winning motion and, one second later, moves on through
 * onFinish. The sequence starts from Start and not from OnStateBegin.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using Alice.View.Quest;
using Alice.View.QuestBattle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using DG.Tweening;
using UniRx;
using Arbor;

public class QuestTutorialEnd : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private QuestTutorialController controller;
    [SerializeField] private QuestBattleDirectionContainerView directionContainerView;
    
    void Start()
    {
        Debug.LogWarning("End Tutorial");
        StartCoroutine(TutorialEndInit());
    }

    public IEnumerator TutorialEndInit()
    {
        SoundManager.Instance.Play("se_battle", "se_battle@004", false, 0);
        var isFinishDirection = false;
        // The callback sets a local flag, and WaitUntil checks that flag each frame until the
        // direction reports that it has finished.
        directionContainerView.PlayQuestClear(() => { isFinishDirection = true; });
        yield return new WaitUntil(() => isFinishDirection);
        controller.PlayerWinningMotion();
        // The one-second pause lets the winning motion play before the state moves on.
        yield return new WaitForSeconds(1.0f);
        
        Transition(onFinish);
    }
    
    public override void OnStateAwake()
    {
    }

    public override void OnStateBegin()
    {
    }

    public override void OnStateEnd()
    {
    }
    
    void Update()
    {
    }
    
}
