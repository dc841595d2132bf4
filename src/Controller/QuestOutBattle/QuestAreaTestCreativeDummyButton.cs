/*
 * Plays a staged area-unlock sequence on demand. The route line effect shows first, then the
 * button opens and the route line image is sized for the chosen line, and finally the new-chapter
 * effect and a close button appear. The two waits between stages come from the inspector fields
 * waitTime1 and waitTime2. Start hides the close button and the route line image, so both stay
 * hidden until the sequence shows them.
 */
using System.Collections;
using Alice.ControllerExtension.QuestOutBattle;
using Alice.View.Common;
using UnityEngine;

namespace Alice.Controller.QuestOutBattle
{
    public class QuestAreaTestCreativeDummyButton : MonoBehaviour
    {
     
        [SerializeField]
        private GameObject dummyButton;
        
        [SerializeField]
        private GameObject effectQuestSmallButtonOpen;
        
        [SerializeField]
        private GameObject effectQuestRootLine;
        
        [SerializeField]
        private GameObject effectQuestNewChapter;

        [SerializeField]
        private GameObject dummyCloseButton;
        
        [SerializeField]
        private GameObject questRootLineImage;
        
        [SerializeField]
        private GameObject questAreaNotOpenButton;

        [SerializeField]
        private GameObject questAreaOpenButton;

        [Header("ルート演出からボタン演出までの時間")]
        public float waitTime1 = 0.7f;
        [Header("ボタン演出からNewChapter演出までの時間")]
        public float waitTime2 = 0.2f;
        [Header("NewChapterの表示時間")]
        public float waitTime3 = 2f;
        

        void Start()
        {
            // Both objects stay hidden until the sequence reaches the stage that shows them.
            dummyCloseButton.SetActive(false);
            questRootLineImage.SetActive(false);
        }
        
        public void OnClickCreativeRun(int lineNum)
        {
            
            // Each click starts its own coroutine, so its steps run over several frames.
            StartCoroutine(SetCreativeAnimation(lineNum));
        }

        private IEnumerator SetCreativeAnimation(int lineNum)
        {
            effectQuestRootLine.SetActive(true);
            
            yield return new WaitForSeconds(waitTime1);
            
            
            effectQuestSmallButtonOpen.SetActive(true);
            questRootLineImage.SetActive(true);

            // A lineNum of 0, 1 or 2 sets the image height to 90, 270 or 534, with the width kept
            // at 31. Any other value leaves the previous size in place.
            if (lineNum == 0)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31, 90);
            }
            else if (lineNum == 1)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31, 270);
            }
            else if (lineNum == 2)
            {
                questRootLineImage.GetComponent<RectTransform>().sizeDelta = new Vector2(31, 534);
            }

            // The locked button is swapped for the open one at the same moment the route line
            // image appears.
            questAreaNotOpenButton.SetActive(false);
            questAreaOpenButton.SetActive(true);
            
            yield return new WaitForSeconds(waitTime2);
            
            effectQuestNewChapter.SetActive(true);
            dummyCloseButton.SetActive(true);
            // The two short-lived effects are turned off only after the new-chapter effect and
            // close button are shown, so there is no frame with nothing on screen.
            effectQuestRootLine.SetActive(false);
            effectQuestSmallButtonOpen.SetActive(false);
        }
    }
}
