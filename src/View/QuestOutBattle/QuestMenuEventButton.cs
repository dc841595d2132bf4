/*
 * Switches the event quest button's background between a guerrilla image and a non-guerrilla
 * image.
 */
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    public class QuestMenuEventButton : MonoBehaviour
    {
        [Header("ゲリラ以外")]
        [SerializeField]
        private GameObject eventQuestButtonBackgroundOffImage;

        [Header("ゲリラ")]
        [SerializeField]
        private GameObject eventQuestButtonBackgroundOnImage;

        /// <summary>
        /// ゲリラ表示か　特殊か
        /// </summary>
        /// <param name="isGuerrilla"></param>
        public void SetQuestMenuEventButtonView(bool isGuerrilla)
        {
            // The two images are always set opposite each other, so exactly one of them is active
            // after every call.
            eventQuestButtonBackgroundOffImage.SetActive(!isGuerrilla);
            eventQuestButtonBackgroundOnImage.SetActive(isGuerrilla);
        }
    }
}
