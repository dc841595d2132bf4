/*
 * Drives the battle background through its transitions between the field, siege and recovery
 * views, and through the folding-floor opening. Each Change...Sequence coroutine waits out a view
 * time and a blur time, and may spawn a black or white transition effect. It then tells the
 * handler on BaseController.Instance's object to slide the screen and toggle the revival
 * background, and invokes the callback last. SetupAsync must run first: it stores
 * battleResourceManager, which the recovery and return sequences use to instantiate effects, and
 * it detaches the sky. The ...Off methods flip the visibility of parts of the scene, so calling
 * one twice restores the earlier state.
 */
using System;
using System.Collections;
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.BattleCommon;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Extension;

namespace Alice.View.Background
{
    public class BackgroundNormal : BackgroundBase
    {
        
            [SerializeField]
            private GameObject BackgroundBattleWall;
            [SerializeField]
            private GameObject BackgroundBattleFloor;
            /// <summary>
            /// Activated only when the first floor's opening tween completes in PlayOpening.
            /// </summary>
            [SerializeField]
            private GameObject BackgroundBattleHokori;
            [SerializeField]
            private GameObject BackgroundSky;
            
            /// <summary>
            /// Filled by EffectOff on its first call and never refreshed after that.
            /// </summary>
            private ParticleSystem[] particles;

            public override IEnumerator SetupAsync(BattleResourceManager battleResourceManager, int backgroundType, Action callback = null)
            {
                // The base setup is handed to StartCoroutineFromController instead of being
                // yielded, so this method does not wait for it and finishes in the same frame.
                StartCoroutineFromController(base.SetupAsync(battleResourceManager,backgroundType, callback));
                this.battleResourceManager = battleResourceManager;
		        // Reparenting the sky to this object's parent keeps it out of the DOLocalMove
		        // slides below. It also leaves the sky visible when gameObject.SetActive(false)
		        // runs in the recovery sequence, so the sequences show and hide it explicitly.
		        BackgroundSky.transform.SetParent(transform.parent);
                yield break;
            }

            public override IEnumerator ChangeFieldToSiegeSequence(float moveTime, float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
            {
                // Set by the wall tween's completion, so the wall is hidden only after it has
                // fully tipped over.
                bool isMoved = false;
                
                // The wall tips 90 degrees about X while the whole background slides to (-60,
                // -1.5, 0), both over moveTime with the same ease.
                BackgroundBattleWall.transform.DOLocalRotate(new Vector3(90f, 0f, 0f), moveTime).SetEase(Ease.InQuad).OnComplete(() =>
                {
                    isMoved = true;
                });
                BackgroundSky.SetActive(true);
                transform.DOLocalMove(new Vector3(-60f, -1.5f, 0f), moveTime).SetEase(Ease.InQuad);
                yield return new WaitForSeconds (viewWaitTime);
                yield return new WaitForSeconds (blurTime);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnSlideScreen(false));

                gameObject.SetActive(true);
                BackgroundSky.SetActive(true);
                
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnRevivalBackgroundActivate(false));

                // If moveTime is no longer than viewWaitTime plus blurTime, the tween has already
                // finished and this returns at once. For example, moveTime 1.0 with waits of 0.5
                // and 0.3 leaves about 0.2 seconds to wait here.
                yield return new WaitUntil(() => isMoved == true);
                
                BackgroundBattleWall.SetActive(false);

                callback?.Invoke();
            }

            public override IEnumerator ChangeFieldToRecoverySequence(float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
            {
                yield return new WaitForSeconds(viewWaitTime);
                
                // With spModeCheck true no black transition effect is created, but the waits and
                // notifications still run.
                if (!spModeCheck) {
                    GameObject black = Instantiate(battleResourceManager.ModeChange);
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, 
                    	(controller,data) => controller.OnSetEffect(black));
                }
                yield return new WaitForSeconds(blurTime);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnSlideScreen(false));

                // Hides this background and the detached sky together, and the revival background
                // is activated in their place.
                gameObject.SetActive(false);
                BackgroundSky.SetActive(false);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnRevivalBackgroundActivate(true));

                callback?.Invoke();
            }

            public override IEnumerator ChangeSiegeToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action continueCallback = null, Action callback = null)
            {
                yield return new WaitForSeconds(viewWaitTime);
                
                // Undoes the siege transition over a fixed half second, whatever times are passed:
                // the wall is shown again and rotated back to zero, and the background returns to
                // the local origin.
                BackgroundBattleWall.SetActive(true);
                BackgroundBattleWall.transform.DOLocalRotate(Vector3.zero, .5f).SetEase(Ease.OutQuad);
                transform.DOLocalMove(Vector3.zero, .5f).SetEase(Ease.OutQuad);

                if (!spModeCheck) {
                    GameObject black = Instantiate(battleResourceManager.ModeChange);
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, 
                    	(controller,data) => controller.OnSetEffect(black));
                }

                // continueCallback runs as soon as the return tweens start, before the blur wait,
                // while callback runs only at the end.
                if (continueCallback != null)continueCallback();

                yield return new WaitForSeconds(blurTime);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnSlideScreen(true));

                gameObject.SetActive(true);
                BackgroundSky.SetActive(false);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnRevivalBackgroundActivate(false));

                    callback?.Invoke();
            }

            public override IEnumerator ChangeRecoveryToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
            {
                if (!spModeCheck) {
                    // The white effect is spawned at the world origin before the view wait and the
                    // black one after it, so in normal mode the two effects appear one after the
                    // other.
                    GameObject white = Instantiate(battleResourceManager.WhiteoutChange,Vector3.zero,Quaternion.identity);
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, 
                    	(controller,data) => controller.OnSetEffect(white));
                }
                yield return new WaitForSeconds(viewWaitTime);
                if (!spModeCheck) {
                    GameObject black = Instantiate(battleResourceManager.ModeChange);
                    ExecuteEvents.Execute<IGvgBattlePlayEventHandler> (BaseController.Instance.gameObject, null, 
                    	(controller,data) => controller.OnSetEffect(black));
                }
                yield return new WaitForSeconds(blurTime);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnSlideScreen(true));

                gameObject.SetActive(true);
                BackgroundSky.SetActive(false);

                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null,
						(controller,data) => controller.OnRevivalBackgroundActivate(false));
            
                callback?.Invoke();
            } 

            public override void DisableOpening(bool disable)
            {
                // true lays every floor child flat, as if the opening had already played. false
                // folds them open, "FloorRight" to 80 degrees about Y and every other child to
                // -80, ready for PlayOpening.
                if(disable)
                {
                    foreach (Transform floor in BackgroundBattleFloor.transform)
                    {
                        floor.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    }
                }
                else
                {
                    foreach (Transform floor in BackgroundBattleFloor.transform)
                    {
                        if(floor.name == "FloorRight")
                        {
                            floor.transform.localRotation = Quaternion.Euler(0f, 80f, 0f);
                        }
                        else
                        {
                            floor.transform.localRotation = Quaternion.Euler(0f, -80f, 0f);
                        }
                    }
                }
            }
            
            public override void PlayOpening(Action callback = null)
            {
                bool isActivated = false;
                // Iterates the direct children of the floor and turns each back to flat over one
                // second after a 0.2 second delay.
                foreach (Transform floor in BackgroundBattleFloor.transform)
                {
                    // Only the first child's tween carries the completion handler. All tweens
                    // share delay, duration and ease, so they end together and the callback and
                    // dust object fire once. With no floor children the callback is never called.
                    if(!isActivated)
                    {
                        isActivated = true;
                        
                        floor.transform.DOLocalRotateQuaternion(Quaternion.Euler(0f, 0f, 0f), 1.0f).SetDelay(0.2f).SetEase(Ease.InQuad).OnComplete(() =>
                        {
                            if (callback != null) callback();
                            BackgroundBattleHokori.SetActive(true);
                        });
                        
                    }
                    else
                    {
                        floor.transform.DOLocalRotateQuaternion(Quaternion.Euler(0f, 0f, 0f), 1.0f).SetDelay(0.2f).SetEase(Ease.InQuad);
                    }
                }
            }

            public override void BigOff()
            {
                // Toggles rather than sets, so each call inverts the current state of the wall and
                // floor.
                BackgroundBattleWall.SetActive(!BackgroundBattleWall.activeSelf);
                BackgroundBattleFloor.SetActive(!BackgroundBattleFloor.activeSelf);
            }

            public override void EffectOff()
            {
                if (particles == null)
                {
                    // GetComponentsInChildren without includeInactive skips particle systems on
                    // objects inactive at the first call, and because of the cache those are never
                    // toggled here.
                    particles = GetComponentsInChildren<ParticleSystem>();
                }
                
                particles.ForEach(x => x.gameObject.SetActive(!x.gameObject.activeSelf));
            }

            public override void ObjectOff()
            {
                // Only direct children of the wall whose names contain "Circle" are toggled;
                // deeper descendants are not visited.
                foreach (Transform Wall in BackgroundBattleWall.transform)
                {
                    if (Wall.name.Contains("Circle"))
                    {
                        Wall.gameObject.SetActive(!Wall.gameObject.activeSelf);
                    }
                }
            }

    }
}
