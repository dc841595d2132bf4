/*
 * Looks up a CharacterActionView among its parents at start and disables itself when none is
 * found; Update and OnWillRenderObject do no work.
 */
using Alice.View.Character;
using UnityEngine;

namespace Gallanex.View.Common
{
    // ReSharper disable once InconsistentNaming
    public class IsRenderedObjectView : MonoBehaviour
    {
        private CharacterActionView characterActionView;
        private void Start()
        {
            characterActionView = GetComponentInParent<CharacterActionView>();

            if (characterActionView == null)
            {
                enabled = false;
            }

            return;
        }
    
        private void Update()
        {
            return;
        }

        private void OnWillRenderObject()
        {
        }
    }
}
