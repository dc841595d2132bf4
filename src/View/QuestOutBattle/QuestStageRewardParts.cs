/*
 * Thin wrapper for the result screen. Initialize and Animation pass straight through to the reward
 * list and are called in that order. SetNowTrigger fires the panel's own animator.
 */
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestStageRewardParts : MonoBehaviour
    {
        [SerializeField]
        private QuestStageRewardListParts stageRewardListParts;
        [SerializeField]
        private Animator questStageRewardAnimator;
        
        //リザルトの場合の初期化処理
        public void Initialize(QuestResultModel questResultModel)
        {
            stageRewardListParts.InitializeForQuestResult(questResultModel);
        }

        //リザルトのアニメーション再生
        public void Animation()
        {
            stageRewardListParts.AnimationForQuestResult();
        }

        public void SetNowTrigger()
        {
            questStageRewardAnimator.SetTrigger("NowTrigger");
        }
    }
}
