/*
 * Keeps a UI element positioned over a target object: Init stores the canvas rect, camera, target
 * and a delegate giving the target's screen point, and each Update converts that point into the
 * canvas rect's local space and adds a fixed offset. Until Init supplies a target, Update does
 * nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Common
{
    /// <summary>
    /// アクション判定のオブジェクトが対象を追従するための
    /// </summary>
    public class ActionValueFallowTarget : MonoBehaviour
    {
        [SerializeField] Text actionValueText;
        [SerializeField] Image actionValueImage;

        RectTransform rectTransform;
        RectTransform mainCanvasRectTransform;
        GameObject target;
        Camera mainCanvasCamera;
        Vector2 offsetPos;
        /// <summary>
        /// Its result is used as a screen point, so only x and y matter; z is dropped in the
        /// Vector2 conversion.
        /// </summary>
        Func<GameObject, Vector3> getTargetPositionAtFrontCamera;


        public Text ActionValueText { get { return actionValueText; } }
        public Image ActionValueImage { get { return actionValueImage; } }
        public RectTransform ActionValueRectTransform { get { return rectTransform; } }


        void Awake()
        {
            rectTransform = gameObject.GetComponent<RectTransform>();
        }

        public void Init(bool isOwns, RectTransform mainCanvasRectTransform, GameObject target, Camera mainCanvasCamera, Func<GameObject, Vector3> getTargetPositionAtFrontCamera, string textValue = "")
        {
            this.mainCanvasRectTransform = mainCanvasRectTransform;
            this.target = target;
            this.mainCanvasCamera = mainCanvasCamera;
            this.getTargetPositionAtFrontCamera = getTargetPositionAtFrontCamera;
            // Non-owned values get a random offset: x in [-40, 40], y in [-140, -60], e.g. ranges
            // of 1 and -1 give (20, -120).
            if (isOwns) { offsetPos = Vector2.zero; }
            else { offsetPos = new Vector2(UnityEngine.Random.Range(-2f, 2f) * 20f, (UnityEngine.Random.Range(-2f, 2f) * 20f) - 100f); }

            if (actionValueText != null)
            {
                actionValueText.text = textValue;
            }
        }


        void Update()
        {
            // Unity's null check also stops updates after the target is destroyed.
            if (target == null) { return; }

            var actionDispPos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(mainCanvasRectTransform, getTargetPositionAtFrontCamera(target), mainCanvasCamera, out actionDispPos);
            rectTransform.anchoredPosition = actionDispPos + offsetPos;

        }
    }
}
