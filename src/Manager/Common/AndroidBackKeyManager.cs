/*
 * Each frame, checks for the Escape key, which Unity reports for the Android back button, and on
 * the frame it is pressed sends a back-key event to the base controller's object.
 */
using UnityEngine;
using Alice.EventHandler.Common;
using Alice.Controller.Common;
using UnityEngine.EventSystems;

namespace Alice.Manager.Common
{
    public class AndroidBackKeyManager : MonoBehaviour
    {
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExecuteEvents.Execute<IAndroidBackKeyEventHandler>(
                    BaseController.Instance.gameObject, null,
                    (controller, data) => controller.OnPressAndroidBackKey());
            }
        }
    }
}
