/*
 * Runs a colosseum battle backdrop through animated switches between the field, siege and recovery
 * views, an opening sequence, and debug toggles. SetupAsync runs the base setup, moves the sky
 * beside this object and starts an endless alpha pulse on the distant scenery sprites. Each
 * Change...Sequence coroutine starts DOTween moves on the wall, stands, cloud and this transform,
 * waits the given view and blur times, and notifies the GvgBattle play handler on
 * BaseController.Instance through ExecuteEvents to slide the screen and toggle the revival
 * background. It then invokes the callback. HideBuildings and StandUpBuildings fold and raise the
 * stands for both the sequences and PlayOpening. They find children by name ("Flag", "Center",
 * "Middle", "Right", "Left"), so renaming those objects in the hierarchy changes what moves.
 */
using System;
using System.Collections;
using System.Linq;
using Alice.Controller.Common;
using Alice.EventHandler.GvgBattle;
using Alice.Manager.BattleCommon;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using RenvaNix.Core.Extension;

namespace Alice.View.Background
{
    public class BackgroundGrandColosseum0 : BackgroundBase
    {
        [SerializeField]
        private GameObject BackgroundBattleWall;
        [SerializeField]
        private GameObject BackgroundBattleBuilding;
        [SerializeField]
        private GameObject BackgroundBattleFloor;
        [SerializeField]
        private GameObject BackgroundBattleUnderFloor;
        [SerializeField]
        private GameObject BackgroundBattleHokori;
        [SerializeField]
        private GameObject BackgroundSkyCloud;
        [SerializeField]
        private Animator BackgroundFlagAnimator;
        [SerializeField]
        private GameObject BackgroundSky;
        /// <summary>
        /// SceneryFluctuation takes element 0's alpha as the shared start value and writes the same
        /// alpha to every element each frame, so the array needs at least one entry.
        /// </summary>
        [SerializeField]
        private SpriteRenderer[] BackSceneries;

        /// <summary>
        /// Filled on the first EffectOff call and reused after that, so particle systems added
        /// later are never toggled.
        /// </summary>
        ParticleSystem[] particles;
        public override IEnumerator SetupAsync(BattleResourceManager battleResourceManager, int backgroundType, Action callback = null)
        {
            // The base coroutine is handed to StartCoroutineFromController together with the
            // callback, and this method does not wait for it.
            StartCoroutineFromController(base.SetupAsync(battleResourceManager, backgroundType, callback));
            this.battleResourceManager = battleResourceManager;
            // After reparenting, the sky no longer follows this transform's DOLocalMove in the
            // siege sequence. It is also not hidden when this gameObject is deactivated, which is
            // why the sequences switch it on and off themselves.
            BackgroundSky.transform.SetParent(this.transform.parent);
            BackgroundSkyCloud.SetActive(true);
            // Only SetupAsync starts the pulse in this class. The pulse is a Unity coroutine on
            // this component, so it stops once this gameObject is deactivated.
            StartCoroutine(SceneryFluctuation());
            yield break;
        }

        /// <summary>
        /// Eases the alpha along a half cosine from startAlpha to a random absolute target in [0.5,
        /// 1) over 4 to 10 seconds. endAlpha holds the difference, not the target. Example: start
        /// 0.8, target 0.6 gives endAlpha -0.2; halfway, (1 - cos(π/2)) / 2 = 0.5, so the alpha is
        /// 0.7. Each cycle starts from whatever alpha the previous one reached, so the pulse never
        /// jumps.
        /// </summary>
        private IEnumerator SceneryFluctuation()
        {
            float nowTime = 0;
            float endTime = UnityEngine.Random.Range(4.0f, 10.0f);
            float startAlpha = BackSceneries[0].color.a;
            float endAlpha = UnityEngine.Random.Range(0.5f, 1.0f) - startAlpha;

            while (nowTime <= endTime)
            {
                BackSceneries.ForEach(x => x.color = new Color(x.color.r, x.color.g, x.color.b, startAlpha + endAlpha * (1 - Mathf.Cos(Mathf.PI * nowTime / endTime)) / 2f));
                nowTime += UnityEngine.Time.deltaTime;
                yield return null;
            }
            // Each cycle starts the next one and then ends, so only one pulse coroutine runs at a
            // time.
            StartCoroutine(SceneryFluctuation());
        }

        #region sequence
        /// <summary>
        /// moveTime sets the length of the wall rotation, the cloud fade and the slide to (-60,
        /// -1.5, 0). The stands always fold over a fixed 1 second.
        /// </summary>
        public override IEnumerator ChangeFieldToSiegeSequence(float moveTime, float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
        {
            bool isMoved = false;
            // The coroutine ends only after both the waits and this tween finish, so it lasts
            // max(viewWaitTime + blurTime, moveTime). Example: moveTime 2, view 0.5, blur 0.5
            // slides the screen at 1 s, then hides the wall and calls back at 2 s.
            this.BackgroundBattleWall.transform.DOLocalRotate(new Vector3(90, 0, 0), moveTime).SetEase(Ease.InQuad).OnComplete(() => isMoved = true);
            HideBuildings(1f);
            BackgroundSky.SetActive(true);
            BackgroundSkyCloud.transform.GetComponent<SpriteRenderer>().DOFade(0f, moveTime).SetEase(Ease.InOutSine);
            this.transform.DOLocalMove(new Vector3(-60, -1.5f, 0), moveTime).SetEase(Ease.InQuad);

            yield return new WaitForSeconds(viewWaitTime);
            yield return new WaitForSeconds(blurTime);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSlideScreen(false));//背景非表示
            this.gameObject.SetActive(true);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnRevivalBackgroundActivate(false));//復帰時の背景を非表示
            yield return new WaitUntil(() => isMoved);
            // The wall and stands are deactivated only after the rotation is done, so the fold
            // stays visible. ChangeSiegeToFieldSequence switches both back on.
            BackgroundBattleWall.SetActive(false);
            BackgroundBattleBuilding.SetActive(false);
            if (callback != null) callback();
        }

        /// <summary>
        /// Nothing moves here. The stands fold, the mode-change effect plays when spModeCheck is
        /// false, and after the blur this whole object, the sky and the stands are hidden while the
        /// revival background is shown.
        /// </summary>
        public override IEnumerator ChangeFieldToRecoverySequence(float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
        {
            HideBuildings(1f);

            yield return new WaitForSeconds(viewWaitTime);
            if (!spModeCheck)
            {
                // The prefab copy goes to the handler through OnSetEffect. This class keeps no
                // reference to it.
                GameObject black = UnityEngine.GameObject.Instantiate(battleResourceManager.ModeChange);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(black));//SPモードチェンジの演出
            }
            yield return new WaitForSeconds(blurTime);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSlideScreen(false));//背景非表示
            // Deactivation does not interrupt the rest of this frame's code, so the lines below
            // still run. It does halt the scenery pulse.
            this.gameObject.SetActive(false);
            this.BackgroundSky.SetActive(false);
            this.BackgroundBattleBuilding.SetActive(false);
            // The cloud ends transparent so it can fade back in. Both return-to-field sequences
            // fade it to 1.
            this.BackgroundSkyCloud.transform.GetComponent<SpriteRenderer>().DOFade(0f, 0.5f).SetEase(Ease.InOutSine);//ここも消しておく

            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnRevivalBackgroundActivate(true));//復帰時の背景を表示
            if (callback != null) callback();

        }

        /// <summary>
        /// continueCallback fires right after the restore tweens start and before the blur wait.
        /// callback fires only at the end.
        /// </summary>
        public override IEnumerator ChangeSiegeToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action continueCallback = null, Action callback = null)
        {
            yield return new WaitForSeconds(viewWaitTime);
            // The wall must be active before it rotates back, because the siege sequence
            // deactivated it.
            this.BackgroundBattleWall.SetActive(true);//回転する前に戻しておく
            this.BackgroundBattleWall.transform.DOLocalRotate(Vector3.zero, 0.5f).SetEase(Ease.OutQuad);
            this.BackgroundSkyCloud.transform.GetComponent<SpriteRenderer>().DOFade(1f, 0.5f).SetEase(Ease.InOutSine);
            this.BackgroundBattleBuilding.SetActive(true);
            // The stands are fully upright about 0.9 s after this call. The flag animator's View
            // flag is set at about 0.7 s.
            StandUpBuildings();
            this.transform.DOLocalMove(Vector3.zero, 0.5f).SetEase(Ease.OutQuad);
            if (!spModeCheck)
            {
                GameObject black = UnityEngine.GameObject.Instantiate(battleResourceManager.ModeChange);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(black));//SPモードチェンジの演出
            }
            if (continueCallback != null) continueCallback();

            yield return new WaitForSeconds(blurTime);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSlideScreen(true));//背景表示
            this.gameObject.SetActive(true);
            // The sky was shown by the siege sequence and was reparented in SetupAsync, so it has
            // to be hidden here explicitly.
            this.BackgroundSky.SetActive(false);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnRevivalBackgroundActivate(false));//復帰時の背景を非表示
            if (callback != null) callback();
        }

        /// <summary>
        /// Returns from the recovery view. This object was deactivated there and is only
        /// reactivated after the blur wait. When spModeCheck is false, a whiteout effect is spawned
        /// at the origin at once and a mode-change effect after viewWaitTime.
        /// </summary>
        public override IEnumerator ChangeRecoveryToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
        {
            if (!spModeCheck)
            {
                GameObject white = UnityEngine.GameObject.Instantiate(battleResourceManager.WhiteoutChange, Vector3.zero, Quaternion.identity);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(white));//SPモードチェンジの演出
            }
            yield return new WaitForSeconds(viewWaitTime);
            if (!spModeCheck)
            {
                GameObject black = UnityEngine.GameObject.Instantiate(battleResourceManager.ModeChange);
                ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSetEffect(black));//SPモードチェンジの演出
            }
            this.BackgroundBattleBuilding.SetActive(true);
            StandUpBuildings();
            // The cloud fade-in runs over blurTime, so it ends just as the screen slides back.
            this.BackgroundSkyCloud.transform.GetComponent<SpriteRenderer>().DOFade(1f, blurTime).SetEase(Ease.InOutSine);
            yield return new WaitForSeconds(blurTime);

            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnSlideScreen(true));///背景表示
            this.gameObject.SetActive(true);
            this.BackgroundSky.SetActive(false);
            ExecuteEvents.Execute<IGvgBattlePlayEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) => controller.OnRevivalBackgroundActivate(false));//復帰時の背景を非表示
            if (callback != null) callback();
        }
        #endregion

        #region opening
        /// <summary>
        /// 一瞬でOpening前に移動(カメラの配置と同じ)
        /// </summary>
        public override void DisableOpening(bool disable)
        {
            // true snaps to the finished-opening pose. The floors lie flat, and the building root
            // is tilted 50° on X while each row and the flag are counter-rotated -50°, matching
            // where StandUpBuildings leaves them. The under-floor and flag positions are not
            // touched in this branch.
            if (disable)
            {
                foreach (Transform floor in this.BackgroundBattleFloor.transform)
                {
                    floor.transform.localRotation = Quaternion.Euler(0, 0, 0);
                }
                BackgroundBattleBuilding.transform.localRotation = Quaternion.Euler(50, 0, 0);
                foreach (Transform build in BackgroundBattleBuilding.transform)
                {
                    if (build.name == "Flag")
                    {
                        build.transform.transform.localRotation = Quaternion.Euler(-50, 0, 0);
                    }
                    else
                    {
                        foreach (Transform tab in build.transform)
                        {
                            tab.transform.transform.localRotation = Quaternion.Euler(-50, 0, 0);
                        }
                    }
                }
                BackgroundFlagAnimator.SetBool("View", true);
            }
            else
            {
                // Pre-opening pose: FloorRight swings +80° about Y and every other floor -80°,
                // ready for PlayOpening to rotate them flat.
                foreach (Transform floor in this.BackgroundBattleFloor.transform)
                {
                    if (floor.name == "FloorRight")
                    {
                        floor.transform.localRotation = Quaternion.Euler(0, 80, 0);
                    }
                    else
                    {
                        floor.transform.localRotation = Quaternion.Euler(0, -80, 0);
                    }
                }

                // Drops the under floor to y -8. PlayOpening raises it back to 0.
                this.BackgroundBattleUnderFloor.transform.localPosition = new Vector3(0, -8f, 0);
                this.BackgroundBattleBuilding.transform.Find("Flag").transform.localPosition = new Vector3(0, -6.5f, 2f);
                BackgroundBattleBuilding.transform.localRotation = Quaternion.Euler(50, 0, 0);
                foreach (Transform build in BackgroundBattleBuilding.transform)
                {
                    // Each building child is reset to identity first. Only "Right" and "Left" then
                    // get the ±80° swing with their rows flat, so "Flag" and any other child stay
                    // flat.
                    build.transform.transform.localRotation = Quaternion.Euler(0, 0, 0);
                    if (build.name == "Right")
                    {
                        build.transform.localRotation = Quaternion.Euler(0, 80, 0);
                        foreach (Transform tab in build.transform)
                        {
                            tab.transform.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        }
                    }
                    else if (build.name == "Left")
                    {
                        build.transform.localRotation = Quaternion.Euler(0, -80, 0);
                        foreach (Transform tab in build.transform)
                        {
                            tab.transform.transform.localRotation = Quaternion.Euler(0, 0, 0);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Floors rotate flat over 1 s after a 0.2 s delay. The under floor rises from 0.6 s to 1.1
        /// s and then raises the stands, which finish about 2.0 s after the call. The side stands
        /// rotate back alongside the floors.
        /// </summary>
        public override void PlayOpening(Action callback = null)
        {
            // Attaches the completion only to the first floor's tween, so callback fires once, at
            // about 1.2 s, before the dust object is shown. With no floor children it never fires.
            var isCallbackAttached = false;
            foreach (Transform floor in this.BackgroundBattleFloor.transform)
            {
                if (!isCallbackAttached)
                {
                    isCallbackAttached = true;
                    floor.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 1.0f).SetDelay(0.2f).SetEase(Ease.InQuad).OnComplete(() =>
                    {
                        if (callback != null) callback();
                        this.BackgroundBattleHokori.SetActive(true);
                    });
                }
                else
                {
                    floor.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 1.0f).SetDelay(0.2f).SetEase(Ease.InQuad);

                }
            }
            this.BackgroundBattleUnderFloor.transform.DOLocalMoveY(0, 0.5f).SetDelay(0.6f).SetEase(Ease.InQuad).OnComplete(() => StandUpBuildings());
            foreach (Transform build in BackgroundBattleBuilding.transform)
            {
                if (build.name == "Right" || build.name == "Left")
                {
                    build.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 1).SetDelay(0.2f).SetEase(Ease.InQuad);
                }
            }
        }
        #endregion

        #region other
        /// <summary>
        /// Folds the stands down to 33 degrees over duration seconds, from the front row back: other
        /// rows at once, Middle after 0.1 s, Center after 0.2 s; the flag drops after 0.3 s.
        /// </summary>
        private void HideBuildings(float duration)
        {
            // Each non-Flag child is a stand, and its own children are the rows that fold to 33°.
            foreach (Transform build in BackgroundBattleBuilding.transform)
            {
                if (build.name == "Flag")
                {
                    // The View flag is cleared at once. The flag's drop to y -6.5 also starts at
                    // once and lasts 0.3 s; only its rotation waits for the 0.3 s delay.
                    BackgroundFlagAnimator.SetBool("View", false);
                    build.transform.DOLocalRotateQuaternion(Quaternion.Euler(33, 0, 0), duration).SetDelay(0.3f).SetEase(Ease.InQuad);
                    build.transform.DOLocalMoveY(-6.5f, 0.3f).SetEase(Ease.InQuad);
                }
                else
                {
                    foreach (Transform row in build.transform)
                    {
                        if (row.name == "Center")
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(33, 0, 0), duration).SetDelay(0.2f).SetEase(Ease.InQuad);
                        }
                        else if (row.name == "Middle")
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(33, 0, 0), duration).SetDelay(0.1f).SetEase(Ease.InQuad);
                        }
                        else
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(33, 0, 0), duration).SetEase(Ease.InQuad);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises everything back to -50° in the opposite order to HideBuildings. Center goes
        /// first, Middle after 0.25 s, other rows after 0.5 s, each over 0.4 s, so all are up at
        /// 0.9 s. -50° cancels the building root's 50° tilt.
        /// </summary>
        private void StandUpBuildings()
        {
            foreach (Transform build in BackgroundBattleBuilding.transform)
            {
                if (build.name == "Flag")
                {
                    build.transform.DOLocalRotateQuaternion(Quaternion.Euler(-50, 0, 0), 0.4f).SetEase(Ease.InQuad);
                    // The flag rises to y -4 only after its 0.4 s rotation. View is set only when
                    // the rise completes, at 0.7 s.
                    build.transform.DOLocalMoveY(-4f, 0.3f).SetDelay(0.4f).SetEase(Ease.InQuad).OnComplete(() => BackgroundFlagAnimator.SetBool("View", true));
                }
                else
                {
                    foreach (Transform row in build.transform)
                    {
                        if (row.name == "Center")
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(-50, 0, 0), 0.4f).SetEase(Ease.InQuad);
                        }
                        else if (row.name == "Middle")
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(-50, 0, 0), 0.4f).SetDelay(0.25f).SetEase(Ease.InQuad);
                        }
                        else
                        {
                            row.DOLocalRotateQuaternion(Quaternion.Euler(-50, 0, 0), 0.4f).SetDelay(0.5f).SetEase(Ease.InQuad);
                        }
                    }

                }
            }
        }
        #endregion

        /// <summary>
        /// Debug用の背景消し
        /// </summary>
        public override void BigOff()
        {
            // Each object flips its own activeSelf, so objects that start in different states stay
            // out of step. A second call restores all four. The under floor, sky and dust are not
            // affected.
            BackgroundBattleWall.SetActive(!BackgroundBattleWall.activeSelf);
            BackgroundBattleFloor.SetActive(!BackgroundBattleFloor.activeSelf);
            BackgroundBattleBuilding.SetActive(!BackgroundBattleBuilding.activeSelf);
            BackgroundSkyCloud.SetActive(!BackgroundSkyCloud.activeSelf);
        }

        /// <summary>
        /// Debug用 Effectの有効を切り替える。
        /// </summary>
        public override void EffectOff()
        {
            if (particles == null)
            {
                // Called with no argument, GetComponentsInChildren skips inactive objects, so
                // particle systems already inactive here are never cached. Once a system is
                // cached, it can be toggled off and on again.
                particles = GetComponentsInChildren<ParticleSystem>();
            }
            particles.ForEach(x => x.gameObject.SetActive(!x.gameObject.activeSelf));
        }

        /// <summary>
        /// Debug用　Object描画切り替え。細かいObjectなどのおそらく性能に大きく関わると思われる
        /// </summary>
        public override void ObjectOff()
        {
            // Only direct children of the wall are checked. "Circle" is matched case-sensitively
            // anywhere in the name.
            foreach (Transform child in BackgroundBattleWall.transform)
            {
                if (child.name.Contains("Circle"))
                    child.gameObject.SetActive(!child.gameObject.activeSelf);
            }
        }
    }
}
