/*
 * Adds nothing to PopupView; it gives this popup its own component type.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Controller;
using Alice.View.Common;

namespace Alice.View.Login
{
    public class SupportPagePopupView : PopupView
    {
    }
}
