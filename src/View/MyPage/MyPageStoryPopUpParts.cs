/*
 * Fills the character story panel for one character. It loads the character list in a coroutine
 * and reads the character's current level. It then joins every story entry whose release level the
 * character has reached, in ascending release-level order. If any entries are still locked, it
 * shows a block naming the next story number and the level that unlocks it. The optional callback
 * runs only after the texts are set. Errors about missing data are thrown inside the coroutine
 * callback, not from SetUI itself.
 */
using Aries.Common;
using Alice.Model.Character;
using Alice.Model.Mst;
using System;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;
using UnityEngine;
using UniRx;
using RenvaNix.Core.Extension;

namespace Alice.View.MyPage
{
    /// <summary>
    /// ホーム画面部品のお話UI部分のView
    /// </summary>
    public class MyPageStoryPopUpParts : MonoBehaviour
    {
        [SerializeField] GameObject storyScrollView;
        [SerializeField] GameObject storyButton;
        [SerializeField] GameObject voiceButton;
        [SerializeField] Text nameValueText;
        [SerializeField] Text storyValueText;
        [SerializeField] GameObject nextStoryBlock;
        [SerializeField] Text storyLockValueText;


        /// <summary>
        /// UIのセット
        /// </summary>
        public void SetUI(int characterMstId, Action callBack = null)
        {
            // Zero is rejected before the coroutine starts, so this is the only error SetUI throws
            // synchronously.
            if (characterMstId == 0)
                throw new FormatException(string.Format("{0}.{1}(): {2} is 0.", this.GetType().FullName, MethodBase.GetCurrentMethod().Name, "characterMstId"));

            StartCoroutine(AriesSingleton<CharacterModelRepository>.Instance.GetCharacterModelList(characterModelList =>
            {
                if (characterModelList == null)
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName, MethodBase.GetCurrentMethod().Name, "characterModelList"));

                var characterModel = characterModelList.FirstOrDefault(model => model.CharacterMstId == characterMstId);
                if (characterModel == null)
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName, MethodBase.GetCurrentMethod().Name, "characterModel"));

                var characterStoryMstList = AriesSingleton<CharacterStoryMstModelRepository>.Instance.GetByMstId(characterMstId);
                // A character with no story entries at all throws here, before any level
                // filtering.
                if (characterStoryMstList == null || characterStoryMstList.Count() == 0)
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName, MethodBase.GetCurrentMethod().Name, "currentCharacterStoryMstItr"));

                // Entries unlock when ReleaseLevel <= Level. For release levels 1, 5 and 10 and a
                // level-6 character, entries 1 and 5 are shown in that order. At least one entry
                // must be unlocked, or the next check throws.
                var openedStoryMstList = characterStoryMstList.Where(x => x.ReleaseLevel <= characterModel.Level).OrderBy(x => x.ReleaseLevel);
                if (openedStoryMstList == null || openedStoryMstList.Count() == 0)
                    throw new NullReferenceException(string.Format("{0}.{1}(): {2} is null.", this.GetType().FullName, MethodBase.GetCurrentMethod().Name, "openedStoryMstItr"));

                var story = string.Empty;
                openedStoryMstList.ForEach(x =>
                {
                    story += x.Story + "\n\n";
                });
                if (openedStoryMstList.Count() > 0)
                {
                    // Each entry appends two newlines, and cutting from the last newline removes
                    // only one. "A\n\nB\n\n" becomes "A\n\nB\n", so one trailing newline remains.
                    story = story.Remove(story.LastIndexOf("\n"));
                }

                nameValueText.text = characterModel.Name;
                storyValueText.text = story;
                var hasNextStrory = characterStoryMstList.Any(x => x.ReleaseLevel > characterModel.Level);
                nextStoryBlock.SetActive(hasNextStrory);
                if(hasNextStrory)
                {
                    var lockedStoryMstItr = characterStoryMstList.Where(x => x.ReleaseLevel > characterModel.Level).OrderBy(x => x.ReleaseLevel);
                    var nextStoryReleaseLevel = lockedStoryMstItr.FirstOrDefault().ReleaseLevel;
                    // The next story number is the unlocked count plus one, and its level is the
                    // lowest locked ReleaseLevel. With 2 unlocked entries and the next at level
                    // 10, this names story 3 at Lv.10.
                    storyLockValueText.text = "CharacterStory." + (openedStoryMstList.Count() + 1) + "\nLv." + nextStoryReleaseLevel + "時開放";
                }
                
                if (callBack != null)
                    callBack();
            }));
        }
    }
}
