/*
 * DeckCardAsset pairs a card master id with its sprite. QuestBattleUiResourceManager is a
 * MonoBehaviour whose public fields hold prefabs and sprites assigned in the inspector for battle
 * UI pieces: chat text, value popups, buff and debuff marks, skill name popups, story talk and
 * member names. Neither type does anything beyond storing these references and handing them back.
 */
using Alice.Manager;
using Alice.Manager.AssetBundle;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Manager.Sound;

namespace Alice.Manager.QuestBattle
{
    public class DeckCardAsset
    {
        private int cardMstId;
        private Sprite cardSprite;

        public DeckCardAsset()
        {
        }


        public int GetCardMstId()
        {
            return cardMstId;
        }


        public Sprite GetCardSprite()
        {
            return cardSprite;
        }


        /// <summary>
        /// Writes id and sprite in one call; since no other member assigns them, the two getters
        /// return values that came from the same Set.
        /// </summary>
        public void Set(int id, Sprite sprite)
        {
            cardMstId = id;
            cardSprite = sprite;
        }
    }

    public class QuestBattleUiResourceManager : MonoBehaviour
    {
        public GameObject chatTextScroll;
        public GameObject continueResultText;
        public GameObject useCardEffect;
        public GameObject getRewardItem;
        public GameObject buffAndDebuff;
        public GameObject buffAndDebuffMyCharacter;
        public GameObject skillNameViewPopup;
        public Sprite[] skillNameViewFrame;
        public GameObject[] storyTalk;
        /// <summary>
        /// The five ActionValueView prefabs (Normal, Weak, Resist, Heal, Critical) are matched by a
        /// MyCharacter set of the same five.
        /// </summary>
        public GameObject ActionValueViewNormal;
        public GameObject ActionValueViewWeak;
        public GameObject ActionValueViewResist;
        public GameObject ActionValueViewHeal;
        public GameObject ActionValueViewCritical;
        public GameObject ActionValueViewMyCharacterNormal;
        public GameObject ActionValueViewMyCharacterWeak;
        public GameObject ActionValueViewMyCharacterResist;
        public GameObject ActionValueViewMyCharacterHeal;
        public GameObject ActionValueViewMyCharacterCritical;
        public GameObject battleSkillDetailView;
        public GameObject nightmareUserName;
        public GameObject joinMemberUserName;
        public GameObject joinMemberPlayer;
    }
}
