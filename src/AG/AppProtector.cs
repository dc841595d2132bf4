/*
 * Shows the device's unique identifier on screen and checks the device against a whitelist. The
 * static Validate runs DeviceCheck.CheckDeviceEnviroment only when DeviceCheck.InWhiteList returns
 * false for the given list, and ExitGame quits the application.
 */
namespace AG
{
    using System.Collections.Generic;
    using UnityEngine;

    public class AppProtector : MonoBehaviour
    {
        private string _mKey;
        private GUIStyle _mStyle;
        private bool _isValidate = false;

        private bool _showKey = false;


        public static void Validate(List<string> list)
        {
            bool success = DeviceCheck.InWhiteList(list);
            
            if(!success)
            {
                DeviceCheck.CheckDeviceEnviroment();
            }
        }

        //ExitGame
        public void ExitGame()
        {
            Application.Quit();
        }

        void Start()
        {
			_mKey = SystemInfo.deviceUniqueIdentifier;
            // Built once in Start and reused by every OnGUI call; word wrapping lets the long
            // identifier break across lines at font size 40.
            _mStyle = new GUIStyle();
            _mStyle.fontSize = 40;
            _mStyle.wordWrap = true;
        }

        private void OnGUI()
        {            
			if (_showKey) {
				GUILayout.BeginVertical();
				GUILayout.TextArea (_mKey,_mStyle);
				GUILayout.EndVertical ();
			}
		}
    }
}
