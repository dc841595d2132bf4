/*
 * Plays one god type's ultimate-art cutscene prefab in two phases. InitUltimateArtMovie must run
 * first. It hides the camera and freezes the Animator, then runs the matching UltimateArtMovie00N
 * Setup coroutine through the shared controller. Once Setup reports back, it parks the object at
 * the local origin, deactivates it and invokes the callback. PlayUltimateArtMovie later mirrors
 * the object for the enemy side, starts the BGM and sound, reactivates the camera, Animator and
 * object, and tells the UI controller to switch the other cameras off. After timerForDel seconds,
 * SelfDestroy switches those cameras back, asks for the base BGM and destroys the object.
 */
using Alice.EventHandler.GvgBattle;
using Alice.EventHandler.Common;
using Alice.Controller.Common;
using UnityEngine.EventSystems;
using UnityEngine;
using System.Collections;

namespace Alice.GvgBattle.View
{
    public class GvgBattleUltimateArtMoviePartsView : MonoBehaviour
    {
        [SerializeField]
        private GameObject cameraObject;

        /// <summary>
        /// Side recorded by PlayUltimateArtMovie; SelfDestroy reads it later so the camera-restore
        /// event reports the same side as the one that turned the cameras off.
        /// </summary>
        private bool isOwn;
        /// <summary>
        /// Seconds from PlayUltimateArtMovie until SelfDestroy removes the object; public so each
        /// prefab can set its own length in the Inspector.
        /// </summary>
        public float timerForDel = 10;


        public IEnumerator InitUltimateArtMovie(int godType, System.Action callback)
        {
            // Camera and Animator are switched off before Setup so nothing renders or animates
            // while the movie component prepares.
            cameraObject.SetActive(false);
            GetComponent<Animator>().enabled = false;

            // Set by the Setup callback, which may fire on a later frame, so the WaitUntil below
            // polls it; a godType outside 1 to 6 sets it at once and skips preparation entirely.
            bool isFinished = false;
            switch(godType)
            {
                case 1:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie001>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                case 2:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie002>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                case 3:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie003>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                case 4:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie004>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                case 5:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie005>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                case 6:
                    StartCoroutineFromController(gameObject.GetComponent<UltimateArtMovie006>().Setup(() =>
                    {
                        isFinished = true;
                    }));
                    break;
                default:
                    isFinished = true;
                    break;
            }
            // The object is left inactive after preparation; only PlayUltimateArtMovie shows it
            // again.
            yield return new WaitUntil(() => isFinished);
            transform.localPosition = Vector3.zero;
            gameObject.SetActive(false);
            callback();
        }

        public void PlayUltimateArtMovie(bool isOwn,int artId, int godType)
        {
            this.isOwn = isOwn;
            // Scale is 10 on every axis, and the enemy side negates X to mirror the movie
            // horizontally, giving (-10, 10, 10).
            if(this.isOwn)
            {
                transform.localScale = new Vector3(1f, 1f, 1f) * 10f;
            }
            else
            {
                transform.localScale = new Vector3(-1f, 1f, 1f) * 10f;
            }

            Manager.Bgm.BgmManager.PlayGvgUltimateArt();
            Manager.Se.SeManager.PlayUltimateSe("se_gvg", godType, false);

            cameraObject.SetActive(true);
            GetComponent<Animator>().enabled = true;
            gameObject.SetActive(true);
            // SelfDestroy is started before the event that turns the other cameras off, so the
            // restore timer is already counting.
            StartCoroutineFromController(SelfDestroy(timerForDel,artId));
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnActivateOtherCameras(false,artId,this.isOwn);
            });
        }

        /// <summary>
        /// Cameras and the base BGM are restored through controller events before the object is
        /// destroyed.
        /// </summary>
        IEnumerator SelfDestroy(float delay,int artId)
        {
            yield return new WaitForSeconds(delay);
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnActivateOtherCameras(true, artId, isOwn);
            });
            ExecuteEvents.Execute<IGvgBattleUiEventHandler>(BaseController.Instance.gameObject, null, (controller, data) =>
            {
                controller.OnPlayBaseBgm();
            });
            Destroy(gameObject);
        }

        /// <summary>
        /// Hands the coroutine to the object behind BaseController.Instance through an
        /// ICoroutineEventHandler event. Unity stops an object's coroutines when that object is
        /// deactivated, so running them elsewhere lets InitUltimateArtMovie continue past
        /// SetActive(false) and call its callback.
        /// </summary>
        void StartCoroutineFromController(IEnumerator coroutine)
        {
            ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
            {
                controller.OnStartCoroutineFromController(coroutine);
            });
        }
    }
}
