/*
 * Receives the SkillCategory selected for a deck.
 */
using Alice.Model.Skill;
using UnityEngine.EventSystems;

namespace Alice.EventHandler.Deck
{
    public interface ISkillCategorySelectEventHandler : IEventSystemHandler
    {
        void OnSelect(SkillCategory skillCategory);
    }
}
