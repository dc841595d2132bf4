/*
 * Switches one character-select slot between its selected and unselected look by toggling image
 * objects.
 */
namespace Alice.View.Tutorial
{
    using UnityEngine;

    public class TutorialCharacterSelect : MonoBehaviour
    {
        #region Serialize Field
        [SerializeField]
        private GameObject selectBackrgoundOnImage;

        [SerializeField]
        private GameObject selectBackrgoundOffImage;

        [SerializeField]
        private GameObject noSelectOffImage;

        [SerializeField]
        private GameObject selectOnImage;

        [SerializeField]
        private GameObject selectOnLImage;

        [SerializeField]
        private GameObject selectFrameImage;
        #endregion


        /// <summary>
        /// Viewを設定する
        /// </summary>
        /// <param name="isSelect"></param>
        public void SetTutorialCharacterSelectView(bool isSelect)
        {
            // Selected shows the on background, the large on image and the frame; unselected shows
            // the off background and the no-select image. selectOnImage is hidden in both states.
            selectBackrgoundOnImage.SetActive(isSelect);
            selectBackrgoundOffImage.SetActive(!isSelect);
            noSelectOffImage.SetActive(!isSelect);
            selectOnImage.SetActive(false);
            selectOnLImage.SetActive(isSelect);
            selectFrameImage.SetActive(isSelect);
        }
    }
}
