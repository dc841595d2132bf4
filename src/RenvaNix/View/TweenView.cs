/*
 * Plays named tweens, set up in the inspector, on this object's transform and UI alpha using
 * DOTween. Each TweenItem can drive position, anchored position, rotation, scale and alpha
 * together with one duration, ease and loop setting. Play finds an item by name, and PlayTweenItem
 * kills that item's earlier run, snaps its enabled channels to their from values and tweens them
 * to their to values. When an item finishes, OnComplete raises its event and starts the item named
 * in nextTween, so items can chain. Awake and Start apply from values or autoplay per item, and
 * Stop or OnDestroy kill running tweens without completing them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RenvaNix.View
{

    public class TweenView : MonoBehaviour
    {
        /// <summary>
        /// Items are matched by name; when names repeat, Play, Stop and chaining use only the first
        /// match.
        /// </summary>
        public List<TweenItem> list;

        /// <summary>
        /// One animatable channel: it is skipped unless enabled, snapped to from before playing and
        /// tweened to to; _tween keeps the running tween so a replay or Stop can kill it.
        /// </summary>
        [System.Serializable]
        public class TweenValue<T>
        {
            public bool enabled;
            public T from = default(T);
            public T to = default(T);
            [HideInInspector]
            public Tween _tween;
        }

        [System.Serializable]
        public class Vector3TweenValue : TweenValue<Vector3>
        {
        }

        [System.Serializable]
        public class Vector2TweenValue : TweenValue<Vector2>
        {
        }

        [System.Serializable]
        public class FloatTweenValue : TweenValue<float>
        {
        }

        [System.Serializable]
        public class TweenItem
        {
            public string name = "";
            public float duration = 1f;
            public Ease ease = Ease.Linear;
            /// <summary>
            /// Passed straight to DOTween's SetLoops; -1 repeats forever, in which case OnComplete
            /// and the nextTween chain never run.
            /// </summary>
            public int loopNum = 0;
            public LoopType loopType;
            /// <summary>
            /// Name of another item in list that starts after this one completes; naming this item
            /// itself repeats it, and two items naming each other alternate.
            /// </summary>
            public string nextTween = "";

            public Vector3TweenValue position;
            public Vector2TweenValue anchoredPosition;
            /// <summary>
            /// Euler angles in degrees; the from value is converted with Quaternion.Euler.
            /// </summary>
            public Vector3TweenValue rotation;
            public Vector3TweenValue scale;
            /// <summary>
            /// Applied to the alpha of a Graphic's color if the object has a Graphic, otherwise to
            /// a CanvasGroup; with neither, this channel does nothing.
            /// </summary>
            public FloatTweenValue alpha;
            /// <summary>
            /// Pending fallback completion timer for an item that started no tween; cleared when
            /// the item is replayed or stopped.
            /// </summary>
            public Coroutine _delayCoroutine;

            public bool playOnStart = false;
            public bool applyFromValueOnAwake = false;

            public UnityEngine.Events.UnityEvent onCopmlete;
        }

        /// <summary>
        /// Labels pairing each Ease name with a short description of its curve.
        /// </summary>
        static string[] easeDescriptions = new string[]
        {
            "Unset: 未設定" ,
            "Linear: 等速" ,
            "InSine: 逐漸變快，較緩" ,
            "OutSine: 逐漸變慢，較緩" ,
            "InOutSine: 逐漸變快變慢，較緩" ,
            "InQuad: 逐漸變快，標準" ,
            "OutQuad: 逐漸變慢，標準" ,
            "InOutQuad: 逐漸變快變慢，標準" ,
            "InCubic: 逐漸變快，稍微劇烈" ,
            "OutCubic: 逐漸變慢，稍微劇烈" ,
            "InOutCubic: 逐漸變快變慢，稍微劇烈" ,
            "InQuart: 逐漸變快，較為劇烈" ,
            "OutQuart: 逐漸變慢，較為劇烈" ,
            "InOutQuart: 逐漸變快變慢，較為劇烈" ,
            "InQuint: 逐漸變快，劇烈" ,
            "OutQuint: 逐漸變慢，劇烈" ,
            "InOutQuint: 逐漸變快變慢，劇烈" ,
            "InExpo: 逐漸變快，相當劇烈" ,
            "OutExpo: 逐漸變慢，相當劇烈" ,
            "InOutExpo: 逐漸變快變慢，相當劇烈" ,
            "InCirc: 逐漸變快，圓弧風格" ,
            "OutCirc: 逐漸變慢，圓弧風格" ,
            "InOutCirc: 逐漸變快變慢，圓弧風格" ,
            "InElastic: 結束時加上反彈風格的反動" ,
            "OutElastic: 開始時加上反彈風格的反動" ,
            "InOutElastic: 中間加上反彈風格的反動" ,
            "InBack: 開始時加上反動" ,
            "OutBack: 結束時加上反動" ,
            "InOutBack: 開始和結束時加上反動" ,
            "InBounce: 開始時反彈" ,
            "OutBounce: 結束時反彈" ,
            "InOutBounce: 開始和結束時反彈" ,
            "Flash" ,
            "InFlash" ,
            "OutFlash" ,
            "InOutFlash" ,
        };

        /// <summary>
        /// Does nothing for a null or empty name, a null list or a name that no item has.
        /// </summary>
        public void Play(string name)
        {
            if (string.IsNullOrEmpty(name))
                return;

            if (list == null)
                return;

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].name == name)
                {
                    PlayTweenItem(list[i]);

                    break;
                }
            }
        }

        /// <summary>
        /// Snaps every enabled channel straight to its from value with no animation;
        /// anchoredPosition needs this object to have a RectTransform, otherwise the cast throws.
        /// </summary>
        private void ApplyFromValue(TweenItem item)
        {
            if (item.position != null && item.position.enabled == true)
                this.transform.localPosition = item.position.from;

            if (item.anchoredPosition != null && item.anchoredPosition.enabled == true)
                ((RectTransform)this.transform).anchoredPosition = item.anchoredPosition.from;

            if (item.rotation != null && item.rotation.enabled == true)
                this.transform.localRotation = Quaternion.Euler(item.rotation.from);

            if (item.scale != null && item.scale.enabled == true)
                this.transform.localScale = item.scale.from;

            if (item.alpha != null && item.alpha.enabled == true)
            {
                Graphic graphic = null;
                CanvasGroup canvasGroup = null;

                graphic = this.GetComponent<Graphic>();
                if (graphic != null)
                {
                    graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, item.alpha.from);
                }
                else
                {
                    canvasGroup = this.GetComponent<CanvasGroup>();
                    if (canvasGroup != null)
                        canvasGroup.alpha = item.alpha.from;
                }
            }
        }

        private void PlayTweenItem(TweenItem item)
        {
            // Records whether a tween already carries the completion callback, so OnComplete runs
            // once per play rather than once per channel.
            bool isSetOnComplete = false;

            // Kill(false) stops the previous run without completing it, so its callback does not
            // fire and start the chain a second time.
            if (item.position != null && item.position._tween != null)
                item.position._tween.Kill(false);
            if (item.anchoredPosition != null && item.anchoredPosition._tween != null)
                item.anchoredPosition._tween.Kill(false);
            if (item.rotation != null && item.rotation._tween != null)
                item.rotation._tween.Kill(false);
            if (item.scale != null && item.scale._tween != null)
                item.scale._tween.Kill(false);
            if (item.alpha != null && item.alpha._tween != null)
                item.alpha._tween.Kill(false);
            if (item._delayCoroutine != null)
            {
                StopCoroutine(item._delayCoroutine);
                item._delayCoroutine = null;
            }

            // DOTween tweens start from the current value, so snapping to the from values first
            // makes every run begin at the configured values.
            ApplyFromValue(item);

            if (item.position != null && item.position.enabled == true)
            {
                // The callback goes on the first enabled channel in the order position, anchored
                // position, rotation, scale, alpha; all channels share the duration and loops, so
                // that channel ends with the others.
                item.position._tween = this.transform.DOLocalMove(item.position.to, item.duration).SetEase(item.ease).SetLoops(item.loopNum, item.loopType);
                if (isSetOnComplete == false)
                {
                    isSetOnComplete = true;
                    item.position._tween.OnComplete(()=> {

                        OnComplete(item);
                    });
                }
            }

            if (item.anchoredPosition != null && item.anchoredPosition.enabled == true)
            {
                item.anchoredPosition._tween = ((RectTransform)this.transform).DOAnchorPos(item.anchoredPosition.to, item.duration).SetEase(item.ease).SetLoops(item.loopNum, item.loopType);
                if (isSetOnComplete == false)
                {
                    isSetOnComplete = true;
                    item.anchoredPosition._tween.OnComplete(()=> {

                        OnComplete(item);
                    });
                }
            }

            if (item.rotation != null && item.rotation.enabled == true)
            {
                // FastBeyond360 turns through the full angle given, so a to of (0, 0, 720) spins
                // twice instead of taking the shortest path.
                item.rotation._tween = this.transform.DOLocalRotate(item.rotation.to, item.duration, RotateMode.FastBeyond360).SetEase(item.ease).SetLoops(item.loopNum, item.loopType);
                if (isSetOnComplete == false)
                {
                    isSetOnComplete = true;
                    item.rotation._tween.OnComplete(()=> {

                        OnComplete(item);
                    });
                }
            }

            if (item.scale != null && item.scale.enabled == true)
            {
                item.scale._tween = this.transform.DOScale(item.scale.to, item.duration).SetEase(item.ease).SetLoops(item.loopNum, item.loopType);
                if (isSetOnComplete == false)
                {
                    isSetOnComplete = true;
                    item.scale._tween.OnComplete(()=> {

                        OnComplete(item);
                    });
                }
            }

            if (item.alpha != null && item.alpha.enabled == true)
            {
                Graphic graphic = null;
                CanvasGroup canvasGroup = null;

                // Uses the same Graphic-before-CanvasGroup choice as ApplyFromValue, so the from
                // and to values land on the same component.
                graphic = this.GetComponent<Graphic>();
                if (graphic != null)
                {
                    item.alpha._tween = graphic.DOFade(item.alpha.to, item.duration).SetLoops(item.loopNum, item.loopType);
                }
                else
                {
                    canvasGroup = this.GetComponent<CanvasGroup>();
                    if (canvasGroup != null)
                        item.alpha._tween = canvasGroup.DOFade(item.alpha.to, item.duration).SetLoops(item.loopNum, item.loopType);
                }

                if (isSetOnComplete == false)
                {
                    // With neither component there is no tween, so nothing is attached and the
                    // timer fallback below takes over.
                    if (graphic != null || canvasGroup != null)
                    {
                        isSetOnComplete = true;
                        item.alpha._tween.OnComplete(() =>
                        {

                            OnComplete(item);
                        });
                    }
                }
            }

            // No channel produced a tween, so a timer of duration seconds stands in to fire
            // OnComplete; Unity cannot start coroutines on an inactive object, so in that case
            // completion is skipped.
            if (isSetOnComplete == false && this.gameObject.activeInHierarchy == true)
            {
                item._delayCoroutine = StartCoroutine(DelayCoroutine(item));
            }
        }

        IEnumerator DelayCoroutine(TweenItem item)
        {
            yield return new WaitForSeconds(item.duration);

            OnComplete(item);
        }

        /// <summary>
        /// Event listeners run before the next item starts, so at that moment this item has
        /// finished but the next has not yet begun.
        /// </summary>
        void OnComplete(TweenItem item)
        {
            if (item.onCopmlete != null)
                item.onCopmlete.Invoke();

            if (string.IsNullOrEmpty(item.nextTween) == false)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].name == item.nextTween)
                    {
                        PlayTweenItem(list[i]);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// An empty name, the default, stops every item; any other name stops only the first match.
        /// Tweens are killed without completing, so no onCopmlete event or nextTween chain follows.
        /// </summary>
        public void Stop(string name = "")
        {
            for (int i = 0; i < list.Count; i++)
            {
                TweenItem item = list[i];

                if (item.name == name || name == string.Empty)
                {
                    if (item.position._tween != null)
                        item.position._tween.Kill(false);

                    if (item.anchoredPosition._tween != null)
                        item.anchoredPosition._tween.Kill(false);

                    if (item.rotation._tween != null)
                        item.rotation._tween.Kill(false);

                    if (item.scale._tween != null)
                        item.scale._tween.Kill(false);

                    if (item.alpha._tween != null)
                        item.alpha._tween.Kill(false);

                    if (item._delayCoroutine != null)
                    {
                        StopCoroutine(item._delayCoroutine);
                        item._delayCoroutine = null;
                    }

                    if (name != string.Empty)
                        break;
                }
            }
        }

        // Use this for initialization
        void Start()
        {
            // Runs after Awake, so items with applyFromValueOnAwake are already at their from
            // values; autoplaying items snap to them again anyway.
            for (int i = 0; i < list.Count; i++)
            {
                TweenItem item = list[i];
                if (item.playOnStart == true)
                    PlayTweenItem(item);
            }
        }

        private void Awake()
        {
            // Setting from values in Awake puts the object in its start pose before the first
            // rendered frame, even for items played later.
            for (int i = 0; i < list.Count; i++)
            {
                TweenItem item = list[i];
                if (item.applyFromValueOnAwake == true)
                    ApplyFromValue(item);
            }
        }

        private void OnDestroy()
        {
            // Kills every item's tweens and pending timer, so none keeps driving this transform or
            // calling back into it after destruction.
            Stop(string.Empty);
        }
    }
}
