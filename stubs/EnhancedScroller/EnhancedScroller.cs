// Stand-in for EnhancedUI's EnhancedScroller (namespace EnhancedUI.EnhancedScroller): a ScrollRect-driven list that asks its delegate for the cell count, sizes and views, and builds every cell under its container (no viewport culling), recycling cells by identifier.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);

        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);

        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        /// <summary>Cells with the same identifier are reused for one another.</summary>
        public string cellIdentifier;

        [NonSerialized] public int cellIndex;

        [NonSerialized] public int dataIndex;

        [NonSerialized] public bool active;

        public virtual void RefreshCellView() { }
    }

    [RequireComponent(typeof(ScrollRect))]
    public class EnhancedScroller : MonoBehaviour
    {
        public enum ScrollDirectionEnum
        {
            Vertical,
            Horizontal
        }

        public enum TweenType
        {
            immediate,
            linear,
            spring,
            easeInQuad,
            easeOutQuad,
            easeInOutQuad,
            easeInCubic,
            easeOutCubic,
            easeInOutCubic
        }

        public ScrollDirectionEnum scrollDirection;

        public float spacing;

        public RectOffset padding;

        IEnhancedScrollerDelegate _delegate;
        ScrollRect _scrollRect;
        RectTransform _container;
        RectTransform _recycledCellViewContainer;
        readonly List<EnhancedScrollerCellView> _activeCellViews = new List<EnhancedScrollerCellView>();
        readonly List<EnhancedScrollerCellView> _recycledCellViews = new List<EnhancedScrollerCellView>();
        readonly List<float> _cellViewSizes = new List<float>();
        float _scrollPosition;

        public IEnhancedScrollerDelegate Delegate
        {
            get { return _delegate; }
            set { _delegate = value; _reloadData = true; }
        }

        // Setting the delegate reloads the list at the next update, unless the caller reloads it first.
        bool _reloadData;

        void Update()
        {
            if (_reloadData) ReloadData();
        }

        public ScrollRect ScrollRect
        {
            get
            {
                SetUp();
                return _scrollRect;
            }
        }

        /// <summary>Position of the view from the start of the content, in pixels along the scroll direction.</summary>
        public float ScrollPosition
        {
            get { return _scrollPosition; }
            set
            {
                SetUp();
                _scrollPosition = Mathf.Clamp(value, 0f, Math.Max(0f, ContentSize - ViewSize));
                var pos = _container.anchoredPosition;
                if (scrollDirection == ScrollDirectionEnum.Vertical) pos.y = _scrollPosition;
                else pos.x = -_scrollPosition;
                _container.anchoredPosition = pos;
            }
        }

        void Awake()
        {
            SetUp();
        }

        /// <summary>Finds the ScrollRect and makes the container that holds the cells, as the scroller does when it wakes.</summary>
        void SetUp()
        {
            if (_container != null) return;
            if (padding == null) padding = new RectOffset();
            _scrollRect = GetComponent<ScrollRect>();
            if (_scrollRect == null) _scrollRect = gameObject.AddComponent<ScrollRect>();
            var go = new GameObject("Container", typeof(RectTransform));
            go.transform.SetParent(transform, false);
            _container = go.GetComponent<RectTransform>();
            if (_container == null) _container = go.AddComponent<RectTransform>();
            HorizontalOrVerticalLayoutGroup layoutGroup;
            if (scrollDirection == ScrollDirectionEnum.Vertical)
            {
                _scrollRect.vertical = true;
                _scrollRect.horizontal = false;
                layoutGroup = go.AddComponent<VerticalLayoutGroup>();
            }
            else
            {
                _scrollRect.vertical = false;
                _scrollRect.horizontal = true;
                layoutGroup = go.AddComponent<HorizontalLayoutGroup>();
            }
            layoutGroup.spacing = spacing;
            layoutGroup.padding = padding;
            _scrollRect.content = _container;

            // Recycled cells wait under an inactive object of their own until they are reused.
            var recycled = new GameObject("Recycled Cells", typeof(RectTransform));
            recycled.transform.SetParent(transform, false);
            _recycledCellViewContainer = recycled.GetComponent<RectTransform>();
            recycled.SetActive(false);
        }

        float ViewSize
        {
            get
            {
                var rt = transform as RectTransform;
                if (rt == null) return 0f;
                return scrollDirection == ScrollDirectionEnum.Vertical ? rt.rect.height : rt.rect.width;
            }
        }

        float ContentSize
        {
            get
            {
                float size = scrollDirection == ScrollDirectionEnum.Vertical ? padding.top + padding.bottom : padding.left + padding.right;
                for (int i = 0; i < _cellViewSizes.Count; i++)
                {
                    size += _cellViewSizes[i];
                    if (i > 0) size += spacing;
                }
                return size;
            }
        }

        /// <summary>Rebuilds the list from the delegate; scrollPositionFactor 0..1 places the view within the new content.</summary>
        public void ReloadData(float scrollPositionFactor = 0f)
        {
            _reloadData = false;
            SetUp();
            foreach (var cellView in _activeCellViews.ToArray()) RecycleCell(cellView);
            _activeCellViews.Clear();
            _cellViewSizes.Clear();
            if (_delegate == null) return;

            int count = _delegate.GetNumberOfCells(this);
            for (int i = 0; i < count; i++) _cellViewSizes.Add(_delegate.GetCellViewSize(this, i));

            for (int i = 0; i < count; i++)
            {
                // This stub has no looping mode, so cellIndex always equals dataIndex here; in
                // EnhancedScroller with looping turned on, cellIndex can run past the data count.
                var cellView = _delegate.GetCellView(this, i, i);
                if (cellView == null) continue;
                cellView.cellIndex = i;
                cellView.dataIndex = i;
                cellView.active = true;
                _recycledCellViews.Remove(cellView);
                cellView.transform.SetParent(_container, false);
                cellView.transform.SetAsLastSibling();
                var rt = cellView.transform as RectTransform;
                if (rt != null)
                {
                    var size = rt.sizeDelta;
                    if (scrollDirection == ScrollDirectionEnum.Vertical) size.y = _cellViewSizes[i];
                    else size.x = _cellViewSizes[i];
                    rt.sizeDelta = size;
                }
                cellView.gameObject.SetActive(true);
                _activeCellViews.Add(cellView);
            }

            var containerSize = _container.sizeDelta;
            if (scrollDirection == ScrollDirectionEnum.Vertical) containerSize.y = ContentSize;
            else containerSize.x = ContentSize;
            _container.sizeDelta = containerSize;

            ScrollPosition = scrollPositionFactor * Math.Max(0f, ContentSize - ViewSize);
        }

        /// <summary>A cell like cellPrefab: a recycled one with the same identifier, or a new copy of the prefab under the container.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            SetUp();
            EnhancedScrollerCellView cellView = null;
            for (int i = 0; i < _recycledCellViews.Count; i++)
            {
                if (_recycledCellViews[i] != null && _recycledCellViews[i].cellIdentifier == cellPrefab.cellIdentifier)
                {
                    cellView = _recycledCellViews[i];
                    _recycledCellViews.RemoveAt(i);
                    break;
                }
            }
            if (cellView == null)
            {
                var go = Instantiate(cellPrefab.gameObject);
                cellView = go.GetComponent<EnhancedScrollerCellView>();
                cellView.transform.SetParent(_container, false);
                cellView.transform.localPosition = Vector3.zero;
                cellView.transform.localRotation = Quaternion.identity;
                cellView.transform.localScale = Vector3.one;
            }
            return cellView;
        }

        /// <summary>Scrolls so the cell of dataIndex is at scrollerOffset (0..1 of the view) with cellOffset (0..1 of the cell).</summary>
        public void JumpToDataIndex(int dataIndex, float scrollerOffset = 0f, float cellOffset = 0f, bool useSpacing = true,
            TweenType tweenType = TweenType.immediate, float tweenTime = 0f, Action jumpComplete = null)
        {
            SetUp();
            if (_cellViewSizes.Count == 0)
            {
                if (jumpComplete != null) jumpComplete();
                return;
            }
            dataIndex = Mathf.Clamp(dataIndex, 0, _cellViewSizes.Count - 1);
            float position = scrollDirection == ScrollDirectionEnum.Vertical ? padding.top : padding.left;
            for (int i = 0; i < dataIndex; i++) position += _cellViewSizes[i] + spacing;
            float cellSize = _cellViewSizes[dataIndex];
            if (useSpacing && dataIndex > 0)
            {
                position -= spacing;
                cellSize += spacing;
            }
            position += cellSize * cellOffset - ViewSize * scrollerOffset;
            // The tweenType and tweenTime arguments are ignored, so the jump is always immediate
            // and jumpComplete runs at once; EnhancedScroller animates the scroll with the chosen
            // tween over tweenTime and calls jumpComplete when it ends.
            ScrollPosition = position;
            if (jumpComplete != null) jumpComplete();
        }

        /// <summary>Destroys every cell, active and recycled.</summary>
        public void ClearAll()
        {
            foreach (var cellView in _activeCellViews)
                if (cellView != null) Destroy(cellView.gameObject);
            foreach (var cellView in _recycledCellViews)
                if (cellView != null) Destroy(cellView.gameObject);
            _activeCellViews.Clear();
            _recycledCellViews.Clear();
            _cellViewSizes.Clear();
        }

        void RecycleCell(EnhancedScrollerCellView cellView)
        {
            if (cellView == null) return;
            cellView.active = false;
            cellView.dataIndex = 0;
            cellView.cellIndex = 0;
            cellView.transform.SetParent(_recycledCellViewContainer, false);
            _recycledCellViews.Add(cellView);
        }
    }
}
