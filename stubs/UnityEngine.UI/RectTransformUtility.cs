// Stand-in for Unity's UnityEngine.RectTransformUtility (namespace UnityEngine, kept beside the UI): screen and rectangle points converted by plain math, through the camera when one is given (none: the screen is the overlay canvas's plane).
namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        private RectTransformUtility() { }

        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 screen = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(screen.x, screen.y);
        }

        // The ray from the screen point (straight into the screen without a camera) meets the rectangle's plane.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Vector3 origin;
            Vector3 direction;
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
                origin = ray.origin;
                direction = ray.direction;
            }
            else
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
                direction = new Vector3(0f, 0f, 1f);
            }
            Vector3 normal = rect.forward;
            float denominator = Vector3.Dot(direction, normal);
            if (Mathf.Abs(denominator) < 1e-6f) return false;
            float distance = Vector3.Dot(rect.position - origin, normal) / denominator;
            worldPoint = origin + direction * distance;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 worldPoint;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out worldPoint)) return false;
            Vector3 local = rect.InverseTransformPoint(worldPoint);
            localPoint = new Vector2(local.x, local.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            Vector2 localPoint;
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out localPoint) && rect.rect.Contains(localPoint);
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            return RectangleContainsScreenPoint(rect, screenPoint, null);
        }
    }
}
