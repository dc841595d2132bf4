/*
 * Exposes one action on this canvas: activating the serialized fade image object, so that its
 * enable-time behaviour runs.
 */
using UnityEngine;

namespace Alice.View.Common.SystemCanvas
{
    public class SystemCanvas : BaseCanvas<SystemCanvas>
    {
        [SerializeField] GameObject fadeImage;

        public void ExecuteFadeEffect()
        {
            fadeImage.SetActive(true);
        }
    }
}
