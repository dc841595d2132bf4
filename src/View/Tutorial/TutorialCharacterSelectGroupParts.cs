/*
 * Tracks the current selection index for the tutorial character picker. Initialize stores the
 * model list and draws the view; the public overload changes the index and redraws. Each redraw
 * marks the matching slot as selected and shows the detail for the model at that index. The effect
 * method hands the current index to the bonus effect view.
 */
namespace Alice.View.Tutorial
{
    using Alice.Model.Character;
    using System.Collections.Generic;
    using UnityEngine;

    public class TutorialCharacterSelectGroupParts : MonoBehaviour
    {
        #region Field
        [SerializeField]
        private TutorialCharacterSelect[] tutorialCharacterSelectList;

        [SerializeField]
        private TutorialCharacterDetail tutorialCharacterDetail;

        [SerializeField]
        private EffectTutorialCharacterSelectBouns effectTutorialCharacterSelectBouns;
        #endregion


        /// <summary>
        /// Starts at 0, so the first slot and first model are shown first; Initialize does not
        /// reset it.
        /// </summary>
        private int selectNumType;

        private List<CharacterModel> characterModelList;

        public void Initialize(List<CharacterModel> characterModelList)
        {
            this.characterModelList = characterModelList;
            SetTutorialCharacterSelectGroupView();
        }

        /// <summary>
        /// キャラを選択するグループ
        /// </summary>
        private void SetTutorialCharacterSelectGroupView()
        {
            for (int i = 0; i < tutorialCharacterSelectList.Length; i++)
            {
                tutorialCharacterSelectList[i].SetTutorialCharacterSelectView(i == selectNumType);
            }

            // characterModelList needs an entry at selectNumType, or this line throws.
            CharacterModel characterModel = characterModelList[selectNumType];

            tutorialCharacterDetail.SetTutorialCharacterDetailView(characterModel);
        }

        /// <summary>
        /// キャラを選択する群れ
        /// </summary>
        /// <param name="selectNum"></param>
        public void SetTutorialCharacterSelectGroupView(int selectNum)
        {
            // Choosing the current index again does nothing, so the detail avatar is not
            // reinitialised.
            if (selectNumType == selectNum)
            {
                return;
            }

            selectNumType = selectNum;
            SetTutorialCharacterSelectGroupView();
        }

        /// <summary>
        /// 選ばれたキャラを表示
        /// </summary>
        public void OnSetEffectTutorialCharacterSelectBouns()
        {
            Debug.Log("selectNumType:" + selectNumType);
            effectTutorialCharacterSelectBouns.gameObject.SetActive(true);
            effectTutorialCharacterSelectBouns.SetEffectTutorialCharacterSelectView(selectNumType);
        }
    }
}
