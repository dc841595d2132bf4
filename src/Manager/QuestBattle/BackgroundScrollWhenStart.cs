/*
 * Lets other code start a background slide by setting ScrollBackGroundFlag. Update passes the
 * slide to the background view, then ignores new triggers until SlideTime seconds have passed.
 */
using System.Collections;
using Alice.View.Common;
using UnityEngine;

namespace Alice.Manager.QuestBattle
{
    public class BackgroundScrollWhenStart : MonoBehaviour
    {
        public bool ScrollBackGroundFlag;

        [SerializeField]
        BattleBackgroundSpriteView backgroundGroup;
        
        public float SlideTime = 2.0f;
        private bool nowMoving;
	
        // Use this for initialization
        void Start()
        {	
        }
		
        // Update is called once per frame
        void Update()
        {
            // If the flag is raised while a slide is still running, it stays set. Once nowMoving
            // clears, it starts a further slide.
            if (ScrollBackGroundFlag && !nowMoving)
            {
                ScrollBackGroundFlag = false;
                nowMoving = true;
                StartCoroutine(MoveBackgroundCheck(this.SlideTime));
                this.backgroundGroup.SlideBackground(this.SlideTime);
            }
        }

        IEnumerator MoveBackgroundCheck(float delay)
        {
            yield return new WaitForSeconds(delay);
            nowMoving = false;
        }
    }
}
