/*
 * Final tutorial state: on Start it adds a fresh QuestOutBattleControllerExtension to this
 * GameObject. It then asks that extension to leave the tutorial battle, passing the stage and
 * character IDs held by the controller.
 */
using Alice.ControllerExtension.QuestOutBattle;
using Alice.Manager.QuestBattle;
using Alice.View.Common;
using DG.Tweening;
using UnityEngine;
using RenvaNix.Core;

public class QuestTutorialTransitionNextScene : QuestTutorialFsmBase
{
    [SerializeField] private QuestTutorialController controller;
    // Start is called before the first frame update
    void Start()
    {
        Debug.LogWarning("Load Next Scene... of Something");

        // A new component is added each time, even if this GameObject already has one.
        var ext = gameObject.AddComponent<QuestOutBattleControllerExtension>();
        
        ext.TransitionFromQuestTutorialBattle(controller.QuestStageMstId, controller.CharacterMstId);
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

    // Update is called once per frame
    void Update()
    {
        
    }
}
