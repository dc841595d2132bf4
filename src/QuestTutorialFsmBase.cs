/*
 * Shared Arbor state base; skill attacks are ignored unless a state overrides this.
 */
using Arbor;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class QuestTutorialFsmBase : StateBehaviour
{
    public virtual void OnSkillAttack(int CardDataId, int cardMstId)
    {
        
    }
}
