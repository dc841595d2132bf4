/*
 * Tutorial guide state that waits for the player to get through the guide and then returns to
 * play. It polls the controller's guideCheck flag, and the first time the flag reads false it
 * moves on through onToPlay.
 */
using Alice.View.QuestBattle;
using Arbor;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;
using Alice.Manager.QuestBattle;

public class QuestTutorialGuide : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private StateLink onToPlay;
    [SerializeField] private QuestTutorialController controller;
    
    void Start()
    {
    }

    
    public override void OnStateAwake()
    {
    }

    public override void OnStateBegin()
    {
        // The flag is first checked 0.1 seconds after the state begins, then every 0.5 seconds
        // after that.
        InvokeRepeating(nameof(PlayerActionCheck),0.1f,0.5f);
    }

    public override void OnStateEnd()
    {
    }

    private void PlayerActionCheck()
    {
        if (!controller.guideCheck)
        {
            // The repeating check is cancelled before the transition so that later polls do not
            // call Transition again.
            CancelInvoke(nameof(PlayerActionCheck));
            Transition(onToPlay);
            return;
        }
    }
    
    void Update()
    {

    }
}
