/*
 * Exposes the start button Image of the login top screen, assigned in the Inspector, as a
 * read-only property for other code.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Login
{
    public class LoginTopPartsView : MonoBehaviour
    {
        public Image StartButtonImage
        {
            get { return startButtonImage; }
        }

        #region private

        [SerializeField] private Image startButtonImage;

        #endregion private
    }
}
