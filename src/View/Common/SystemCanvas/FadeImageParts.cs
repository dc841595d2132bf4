/*
 * Fades this object's Image to transparent each time it is enabled. Alpha drops by 0.05 every 0.1
 * seconds, and then the object deactivates itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace Alice.View.Common.SystemCanvas
{
    public class FadeImageParts : MonoBehaviour
    {
        void OnEnable()
        {
            var image = gameObject.GetComponent<Image>();
            StartCoroutine(ExecuteFadeEffect(image));
        }

        IEnumerator ExecuteFadeEffect(Image targetImage)
        {
            Color endColor = targetImage.color;
            while (true)
            {
                targetImage.color = new Color(endColor.r, endColor.g, endColor.b, targetImage.color.a - 0.05f);
                yield return new WaitForSeconds(0.1f);
                if (targetImage.color.a <= 0)
                {
                    gameObject.SetActive(false);
                    // This runs after deactivation and restores alpha to 1, so the next OnEnable
                    // fades from opaque again instead of starting at zero.
                    targetImage.color = new Color(endColor.r, endColor.g, endColor.b, 1);
                    yield break;
                }
            }
        }
    }
}
