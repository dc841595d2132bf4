// Stand-in for Unity's UnityEngine.RectTransform: anchors, pivot, size and anchored position kept as plain values; rect and corners derived from them (no layout pass).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal = 0, Vertical = 1 }

        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }

        public RectTransform() { }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r)
            {
                anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta;
            }
        }

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Vector2 offsetMin
        {
            get { Vector2 a = anchoredPosition, s = sizeDelta, p = pivot; return new Vector2(a.x - s.x * p.x, a.y - s.y * p.y); }
            set
            {
                Vector2 cur = offsetMin, s = sizeDelta, p = pivot, a = anchoredPosition;
                float dx = value.x - cur.x, dy = value.y - cur.y;
                sizeDelta = new Vector2(s.x - dx, s.y - dy);
                anchoredPosition = new Vector2(a.x + dx * (1f - p.x), a.y + dy * (1f - p.y));
            }
        }

        public Vector2 offsetMax
        {
            get { Vector2 a = anchoredPosition, s = sizeDelta, p = pivot; return new Vector2(a.x + s.x * (1f - p.x), a.y + s.y * (1f - p.y)); }
            set
            {
                Vector2 cur = offsetMax, s = sizeDelta, p = pivot, a = anchoredPosition;
                float dx = value.x - cur.x, dy = value.y - cur.y;
                sizeDelta = new Vector2(s.x + dx, s.y + dy);
                anchoredPosition = new Vector2(a.x + dx * p.x, a.y + dy * p.y);
            }
        }

        public Rect rect
        {
            // Size comes from sizeDelta alone; Unity adds the parent's size times the anchor
            // spread, so stretched anchors differ.
            get { Vector2 s = sizeDelta, p = pivot; return new Rect(-p.x * s.x, -p.y * s.y, s.x, s.y); }
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4) { Debug.LogError("Calling GetLocalCorners with an array that is null or has less than 4 elements."); return; }
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.y + r.height, 0f);
            fourCornersArray[2] = new Vector3(r.x + r.width, r.y + r.height, 0f);
            fourCornersArray[3] = new Vector3(r.x + r.width, r.y, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            if (fourCornersArray == null || fourCornersArray.Length < 4) return;
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 s = sizeDelta;
            sizeDelta = axis == Axis.Horizontal ? new Vector2(size, s.y) : new Vector2(s.x, size);
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool horizontal = edge == Edge.Left || edge == Edge.Right;
            SetSizeWithCurrentAnchors(horizontal ? Axis.Horizontal : Axis.Vertical, size);
            Vector2 a = anchoredPosition, p = pivot;
            // Anchors are left as they are; Unity also moves both anchors to the chosen parent
            // edge.
            if (horizontal) anchoredPosition = new Vector2(edge == Edge.Left ? inset + size * p.x : -inset - size * (1f - p.x), a.y);
            else anchoredPosition = new Vector2(a.x, edge == Edge.Bottom ? inset + size * p.y : -inset - size * (1f - p.y));
        }

        public void ForceUpdateRectTransforms() { }
    }
}
