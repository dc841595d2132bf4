/*
 * A ScrollRect that snaps to evenly spaced pages and, horizontally, keeps counting past either end
 * so content can repeat. Dragging derives HIndex, VIndex and the unclamped HIndexBeforeNormalize
 * from normalizedPosition. On release, GetSnapPosition gives a target, and Update eases toward it
 * until Smooth seconds have passed. Each enable resets to page 0 and rebuilds the pager. If a page
 * above 0 was saved, it hides the handler's items, replays the pager's Next that many times with
 * Smooth at 0, and restores everything when that lerp ends. UpdateParPage must run before indices
 * or snap positions are computed, and AddInfiniteScrollSnapHandler must run before the enable
 * coroutine reaches its handler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Gallanex.View.Common
{
    public class InfiniteScrollSnapSelector : ScrollRect
    {
        [HideInInspector]
        public int HIndex;

        [HideInInspector]
        public int VIndex;

        /// <summary>
        /// Horizontal page index before clamping; drags and horizontal Next/Prev move it below 0 or
        /// past HorizontalPages-1, and GetSnapPosition follows it there.
        /// </summary>
        [HideInInspector]
        public int HIndexBeforeNormalize;

        // 元のスムーズ値
        float savedSmooth;

        /// <summary>
        /// One-shot flag: Update clears it and recomputes targetPosition without starting a lerp.
        /// </summary>
        [SerializeField]
        private bool ForcePositionUpdate;

        /// <summary>
        /// hPerPage and vPerPage are derived from these counts only when UpdateParPage runs.
        /// </summary>
        public int HorizontalPages = 3;

        public int VerticalPages = 3;

        /// <summary>
        /// Seconds after which a lerp completes; a value of 0 during a restore makes each step
        /// finish as soon as time has passed.
        /// </summary>
        [SerializeField]
        public float Smooth = 10f;

        [System.NonSerialized]
        public Vector2 targetPosition;

        /// <summary>
        /// Normalized spacing between pages: 3 pages give 0.5, which puts pages at 0, 0.5 and 1.
        /// </summary>
        private float hPerPage;
        private float vPerPage;

        private Vector2 startPos = new Vector2();

        //　速さ 1.0がデフォルト
        [SerializeField]
        private float velocity = 2f;

        bool dragging;

        public delegate void OnDragEndDelegate();
        public OnDragEndDelegate onDragEndDelegate;

        public delegate void DragUpdateEndDelegate();
        public DragUpdateEndDelegate dragUpdateEndDelegate;

        [SerializeField]
        InfiniteScrollSnapPager infiniteScrollSnapPager;

        InfiniteScrollSnapHandler infiniteScrollSnapHandler;

        public bool isAutoStart = true;

        [SerializeField]
        float intervalTime = 1f;

        bool isLerping;
        float timeStartedLerping;

        /// <summary>
        /// -1 means nothing is saved; only values above 0 trigger a restore.
        /// </summary>
        int savedIndex = -1;

        /// <summary>
        /// 最後見ていたインデックス
        /// </summary>
        public int SavedIndex
        {
            // With 3 pages, setting 5 stores 2.
            set { savedIndex = Mathf.Clamp(value, 0, HorizontalPages - 1); }
            get { return savedIndex; }
        }

        protected override void Start()
        {
            // Unrestricted movement lets normalizedPosition stay outside 0..1, where snap
            // positions for an unclamped HIndexBeforeNormalize lie.
            movementType = MovementType.Unrestricted;
            if (isAutoStart)
            {
                UpdateParPage();
                targetPosition = GetSnapPosition();
            }
        }

        public void AddInfiniteScrollSnapHandler()
        {
            infiniteScrollSnapHandler = content.gameObject.AddComponent<InfiniteScrollSnapHandler>();
        }

        protected override void OnEnable()
        {
            // ScrollRect's own OnEnable runs first.
            base.OnEnable();
            StartCoroutine(ResetInfiniteScrollSnap());
        }

        IEnumerator ResetInfiniteScrollSnap()
        {
            // Every enable starts horizontally from page 0; a restore then steps forward from
            // there.
            HIndex = HIndexBeforeNormalize = 0;

            // Without a pending restore, the dots are rebuilt now; otherwise they stay hidden
            // until ResetCallback.
            if (!IsReseting())
            {
                infiniteScrollSnapPager.UpdatePager();
            }
            else
            {
                infiniteScrollSnapPager.PagerDotParent.SetActive(false);
            }

            yield return new WaitForEndOfFrame();

            // infiniteScrollSnapHandler is set only by AddInfiniteScrollSnapHandler, which must
            // have run before this point.
            infiniteScrollSnapHandler.gameObject.SetActive(true);

            if (IsReseting())
            {
                yield return StartCoroutine(ResetToSavedIndex());
            }

            yield break;
        }

        IEnumerator ResetToSavedIndex()
        {
            // 元の値を退避
            savedSmooth = Smooth;
            Smooth = 0f;

            infiniteScrollSnapHandler.HideAll();

            yield return new WaitForEndOfFrame();

            // With savedIndex 2, Next runs twice and HIndexBeforeNormalize goes from 0 to 2.
            for (int i = 1; i <= savedIndex; i++)
            {
                infiniteScrollSnapPager.Next();
            }

            yield break;
        }

        bool IsReseting()
        {
            return savedIndex > 0;
        }

        void ResetCallback()
        {
            Smooth = savedSmooth;

            infiniteScrollSnapHandler.ShowAll();

            infiniteScrollSnapPager.PagerDotParent.SetActive(true);

            // Resetting to -1 ends the restore, so later lerp completions skip ResetCallback.
            savedIndex = -1;
        }

        void Update()
        {
            if (!dragging && isLerping)
            {
                LerpPosition();

                // Equality holds once LerpPositionCallback has snapped to the target; isLerping is
                // then false, so the delegate fires once per lerp.
                if (normalizedPosition == targetPosition && dragUpdateEndDelegate != null)
                {
                    dragUpdateEndDelegate.Invoke();
                }
            }

            if (ForcePositionUpdate)
            {
                ForcePositionUpdate = false;
                targetPosition = GetSnapPosition();
            }
        }

        void BeginLerpPosition()
        {
            isLerping = true;
            timeStartedLerping = Time.time;
        }

        void LerpPosition()
        {
            if (isLerping)
            {
                float timeSinceStar = Time.time - timeStartedLerping;

                // With Smooth 10, percentage is 0.5 after 5 s. Lerp starts from the current
                // position each frame, so the position nears the target faster than linearly, and
                // at 10 s the callback snaps it.
                float percentage = timeSinceStar / Smooth;

                normalizedPosition = Vector2.Lerp(normalizedPosition, targetPosition, percentage);

                if (percentage >= 1f)
                {
                    LerpPositionCallback();
                }
            }
        }

        void LerpPositionCallback()
        {
            isLerping = false;

            normalizedPosition = targetPosition;

            if (IsReseting())
            {
                ResetCallback();
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            dragging = true;
            isLerping = false;
            // The drag origin used by OnDrag to scale movement by velocity.
            startPos = normalizedPosition;
        }

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);

            normalizedPosition += ((normalizedPosition - startPos) * (velocity - 1)); // 速さを調整する

            UpdateIndex();
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);

            // The index is recomputed at release so the snap target matches the final drag
            // position.
            UpdateIndex();
            targetPosition = GetSnapPosition();
            dragging = false;
            BeginLerpPosition();

            if (onDragEndDelegate != null)
            {
                onDragEndDelegate.Invoke();
            }
        }

        public void UpdateParPage()
        {
            // A single page gives 0 instead of dividing by zero.
            hPerPage = HorizontalPages > 1 ? 1f / (HorizontalPages - 1) : 0f;
            vPerPage = VerticalPages > 1 ? 1f / (VerticalPages - 1) : 0f;
        }

        /// <summary>
        /// 次に行きたいページがある時に使う
        /// </summary>
        public void ToNextInfiniteScrollSnapItem()
        {
            HIndexBeforeNormalize += 1;
        }

        /// <summary>
        /// 前に行きたいページ
        /// </summary>
        public void ToPreviousInfiniteScrollSnapItem()
        {
            HIndexBeforeNormalize -= 1;
        }

        void UpdateIndex()
        {
            int hIndex = -1;
            int vIndex = -1;

            if (horizontal && HorizontalPages > 0)
            {
                var pos = normalizedPosition;
                // With hPerPage 0.5, x = 0.7 gives 1. x = 1.8 gives 4, which clamps HIndex to 2
                // while HIndexBeforeNormalize keeps 4.
                hIndex = Mathf.RoundToInt(pos.x / hPerPage);
                hIndex = Mathf.Clamp(hIndex, 0, HorizontalPages - 1);
                HIndex = hIndex;
                HIndexBeforeNormalize = Mathf.RoundToInt(normalizedPosition.x / hPerPage);
            }

            if (vertical && VerticalPages > 0)
            {
                vIndex = Mathf.RoundToInt(normalizedPosition.y / vPerPage);
                vIndex = Mathf.Clamp(vIndex, 0, VerticalPages - 1);
                VIndex = vIndex;
            }

            OnScrollSnapUpdateIndex(HIndex, VIndex);
        }

        public void OnScrollSnapUpdateIndex(int HIndex, int VIndex)
        {
            BeginLerpPosition();
        }

        public Vector2 GetSnapPosition()
        {
            // HIndexBeforeNormalize 4 with hPerPage 0.5 gives 2.0. A disabled axis keeps its
            // current position.
            return new Vector2(
                (horizontal && HorizontalPages > 0) ? HIndexBeforeNormalize * hPerPage : normalizedPosition.x,
                (vertical && VerticalPages > 0) ? VIndex * vPerPage : normalizedPosition.y
            );
        }
    }
}
