// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult and BaseRaycaster: nothing is rendered, so no ray ever hits; the types carry what pointer data refers to.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }

        public BaseRaycaster module;

        public float distance;

        public Vector3 worldPosition;

        public Vector2 screenPosition;

        public bool isValid { get { return module != null && gameObject != null; } }

        public void Clear() { this = default(RaycastResult); }
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);

        public abstract Camera eventCamera { get; }
    }
}
