/*
 * Opening tutorial state that runs from Start. It first shows the wave number and a black screen,
 * then loads everything step by step, waiting on a completion callback from each step. The steps
 * are background, user data, sound cue sheets, and player and enemy characters built together. A
 * status animation then starts without being waited on, followed by art sprites and card sprites.
 * Finally the screen fades, the player slots slide in, the characters dash and stop, the enemies
 * appear, and the state leaves through onFinish.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Manager.QuestBattle;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Common;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.QuestBattle;
using Arbor;
using DG.Tweening;
using UniRx;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

public class QuestTutorialStart : QuestTutorialFsmBase
{
    [SerializeField] private StateLink onFinish;
    [SerializeField] private QuestTutorialController controller;

    void Start()
    {
        // These run before the coroutine starts, so the wave number and black screen are on screen
        // while loading goes on.
        controller.WaveNumberView();
        controller.BlackScreenView();
        StartCoroutine(StartStageInit());
    }

    public IEnumerator StartStageInit()
    {
        Debug.LogWarning($"[Tutorial] Start!");
        var isBackGround = false;
        // Each step uses the same pattern: a controller coroutine gets a callback that sets a
        // local flag, and WaitUntil holds here until that flag is true.
        StartCoroutine(controller.SetupBackground(() => isBackGround = true));
        yield return new WaitUntil(() => isBackGround);
        
        var isGetUserData = false;
        UserModel userModel = null;
        // The user data is needed before the characters are built, because the player character
        // takes the user's name.
        StartCoroutine(UserModelRepository.Instance.GetUserData(res =>
        {
            isGetUserData = true;
            userModel = res;
        }, null));
        yield return new WaitUntil(() => isGetUserData);
        
        
        
        // These cue sheets are loaded here, before any later state plays sounds such as se_battle.
        SoundManager.Instance.LoadCueSheet("se_common", false, false);
        SoundManager.Instance.LoadCueSheet("se_quest", false, false);
        SoundManager.Instance.LoadCueSheet("se_battle", false, false);
        SoundManager.Instance.LoadCueSheet("se_attack", false, false);
        SoundManager.Instance.LoadCueSheet("se_select", false, false);
        SoundManager.Instance.LoadCueSheet("se_gvg", false, false);
        
        
        var isInitLhsMember = false;
        // The player and the current wave's enemy are built at the same time, and the wait below
        // ends only once both callbacks have fired.
        StartCoroutine(controller.CreateCharacter(2,userModel.Name, 0, 44, () => isInitLhsMember = true));
        var isInitRhsMember = false;
        StartCoroutine(controller.CreateEnemyCharacter(false, controller.waveNumber, 0, () => isInitRhsMember = true));
        yield return new WaitUntil(() => isInitLhsMember && isInitRhsMember);
        
        // This coroutine is not waited on, so it runs alongside the sprite loading below.
        StartCoroutine(controller.SynchronizeStatusAnimationCoroutine(3.5f));
        
        // Art sprites finish loading before card sprites start, so the two loads never overlap.
        var isArtSpriteLoaded = false;
        StartCoroutine(controller.LoadArtSprite(() => isArtSpriteLoaded = true));
        yield return new WaitUntil(() => isArtSpriteLoaded);
    
        var isCardSpriteLoaded = false;
        StartCoroutine(controller.LoadCardSprite(() => isCardSpriteLoaded = true));
        yield return new WaitUntil(() => isCardSpriteLoaded);
        
        controller.BlackViewSet(0,0.5f,1f,false);
        // The slot container starts 10 units to the left and slides to 0 over one second, after a
        // 0.5-second delay.
        controller.playerSlotContainer.localPosition = Vector3.left * 10;
        controller.playerSlotContainer.DOLocalMoveX(0f, 1f).SetDelay(0.5f).SetEase(Ease.OutSine);
        
        // The dash lasts one second. After it ends there is a half-second pause before the enemies
        // appear and the state moves on.
        controller.CharacterDashStart();
        yield return new WaitForSeconds(1f);

        
        controller.CharacterDashEnd();
        
        yield return new WaitForSeconds(0.5f);
        controller.NormalEnemyAppear();
        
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
