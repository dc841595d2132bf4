/*
 * On Start, sets up the popup button with a message, the value 3 and two callbacks that log the
 * value they receive on OK or on cancel.
 */
using Alice.Config;
using Alice.View.Common;
using UnityEngine;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using Alice.Controller.Common;

public class TestPopupController : BaseController {

    public ShowGeneralPagePopupButton popupButton;

    private void Start()
    {
        popupButton.Init("OHhhh!!!!Yeahhhhhhh!!!!\nHeyyyyy!!!!", 3,
            (x) =>
            {
                Debug.Log("OK "+ x);
            },
            (x) =>
            {
                Debug.Log("Cancel " + x);
            });
    }
}
