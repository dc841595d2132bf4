/*
 * Wave-move tutorial state. On each begin it clears the current enemies and builds the next wave's
 * enemies. It then starts the background slide without waiting for it to finish. After one second
 * it raises the guide number and moves on through onFinish.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using Arbor;
using UnityEngine;

public class QuestTutorialWaveMove : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private QuestTutorialController controller;
    [SerializeField] private BattleBackgroundSpriteView backgroundGroup;
    
    void Start()
    {
    }


    public override void OnStateAwake()
    {
    }

    public override void OnStateBegin()
    {
        StartCoroutine(OnWaveChange());
    }

    public override void OnStateEnd()
    {
    }

    void Update()
    {
    }
         
    
    public IEnumerator OnWaveChange()
    {
        controller.ClearEnemyObject();

        var isInitRhsMember = false; 
        // Enemies are built for waveNumber + 1 without changing waveNumber itself.
        StartCoroutine(controller.CreateEnemyCharacter(false, controller.waveNumber + 1, 0, () => isInitRhsMember = true));
        yield return new WaitUntil(() => isInitRhsMember);
        
        // Only one second is awaited here, so the state can finish while the slide, the dash and
        // the enemy appearance are still playing.
        StartCoroutine(MoveBackground(2f,1f));
        yield return new WaitForSeconds(1f);
        controller.tutorialGuideNumber++;
        
        Transition(onFinish);            
    }

    /// <summary>
    /// With duration 2, the controller's background move runs first, then the dash and slide last 2
    /// seconds. After a further 0.5-second pause the enemies appear.
    /// </summary>
    private IEnumerator MoveBackground(float duration, float delay)
    {
        var isSlideBackGround = false;
        StartCoroutine(controller.MoveBackground(duration,1f, () => isSlideBackGround = true));
        yield return new WaitUntil(() => isSlideBackGround);
        
        controller.CharacterDashStart();
        backgroundGroup.SlideBackground(duration);
        
        yield return new WaitForSeconds(duration);
        controller.CharacterDashEnd();
        yield return new WaitForSeconds(0.5f);
        controller.NormalEnemyAppear();
    }
    
}
