/*
 * Singleton that holds three serialized canvases (back, main, popup) and picks one by
 * SceneCanvasType. AddView destroys whatever the chosen canvas already holds before parenting the
 * new object, so each call replaces that layer's content. SetupCamera points all three canvases at
 * Camera.main, and it can also be run from the component's context menu in the editor.
 */
using System.Linq;
using RenvaNix.Core.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.View.Common
{
    public class SceneCanvasRoot : SingletonMonoBehaviour<SceneCanvasRoot>
    {
        [SerializeField]
        private Canvas backCanvas;

        [SerializeField]
        private Canvas mainCanvas;

        [SerializeField]
        private Canvas popupCanvas;

        [ContextMenu("SetupCamera")]
        public void SetupCamera()
        {
            // Camera.main is read once per canvas inside the loop, so all three canvases end up
            // with the same camera.
            new[] { this.backCanvas, this.mainCanvas, this.popupCanvas }
                .ForEach <Canvas>((canvas) =>
                {
                    var cam = Camera.main;
                    canvas.worldCamera = cam;
                    return cam;
                });
        }

        public void AddView(GameObject childObject, SceneCanvasType type)
        {
            var canvas = this.GetCanvas(type);

            if (canvas == null)
            {
                return;
            }

            // The new object is not under the canvas yet, so clearing first removes only the old
            // views and never the one being added.
            this.RemoveView(type);

            // Passing false keeps the child's local position, scale and anchors instead of
            // preserving its world position under the new parent.
            childObject.transform.SetParent(canvas.transform, false);
        }

        public void RemoveView(SceneCanvasType type)
        {
            var canvas = this.GetCanvas(type);

            if (canvas == null)
            {
                return;
            }

            // Destroy is deferred to the end of the frame, so the old children stay in the
            // hierarchy and in childCount until then.
            if (canvas.transform.childCount > 0)
            {
                canvas.transform.Cast<Transform>().ForEach(child =>
                {
                    Destroy(child.gameObject);
                });
            }
        }

        public Canvas GetCanvas(SceneCanvasType type)
        {
            switch(type)
            {
                case SceneCanvasType.Back:
                    return this.backCanvas;

                case SceneCanvasType.Main:
                    return this.mainCanvas;

                case SceneCanvasType.Popup:
                    return this.popupCanvas;
            }

            // A SceneCanvasType value not listed above yields null, which AddView and RemoveView
            // treat as a no-op.
            return null;
        }
    }
}
