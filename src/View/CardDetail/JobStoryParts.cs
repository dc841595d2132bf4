/*
 * Shows a character's unlocked story text and, when stories remain locked, a label naming the next
 * story number and the level that unlocks it.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Character;
using Alice.Model.Mst;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.CardDetail
{
    public class JobStoryParts : MonoBehaviour
    {
        [SerializeField]
        private Text storyValueText;
        
        [SerializeField]
        private GameObject storyLockValueParts;
        
        [SerializeField]
        private Text storyLockValueText;

        public void Init(CharacterModel characterModel, IEnumerable<CharacterStoryMstModel> characterStoryMstItr,
            bool isCharacterData)
        {
            // Without real character data, every story is judged against level 1.
            var characterLevel = isCharacterData ? characterModel.Level : 1;
            Debug.Log("characterStoryMstItr Count " + characterStoryMstItr.Count());
            // OrderBy puts the stories in ascending release level; the query is lazy and is
            // evaluated again by each later Count.
            var unlockStory = characterStoryMstItr
                    .Where(x => x.ReleaseLevel <= characterLevel)
                    .OrderBy(x => x.ReleaseLevel);
            var story = string.Empty;
            unlockStory.ForEach
            (
                x => { story += x.Story + "\n\n"; }
            );
            if (unlockStory.Count() > 0)
            {
                // Cuts from the final newline to the end, so one of the two newlines after the
                // last story remains.
                story = story.Remove(story.LastIndexOf("\n"));
            }

            SetStoryValueView(story);

            // With nothing locked, the lock label is hidden and the method ends.
            if (!characterStoryMstItr.Any(x => x.ReleaseLevel > characterLevel))
            {
                storyLockValueParts.SetActive(false);
                return;
            }
            
            // The smallest release level above the current level; the check above guarantees such
            // an element exists.
            var lockStoryReleaseLevel = characterStoryMstItr
                .Where(x => x.ReleaseLevel > characterLevel)
                .OrderBy(x => x.ReleaseLevel)
                .FirstOrDefault()
                .ReleaseLevel;
            // The next story number is the unlocked count plus one: stories at levels 1, 10 and
            // 20, viewed at level 12, give two unlocked stories and a label for story 3 at Lv.20.
            SetStoryLockValueView(unlockStory.Count() + 1, lockStoryReleaseLevel);
        }
        

        private void SetStoryLockValueView(int storyValueNum, int cardLevelNum)
        {
            storyLockValueText.text = "CharacterStory." + storyValueNum + "\nLv." + cardLevelNum + "解放";
        }

        private void SetStoryValueView(string storyValueString)
        {
            storyValueText.text = storyValueString;
        }
    }
}
