/*
 * A popup that checks the entered user name: empty text logs an error and returns, and any other
 * text is written to the console log.
 */
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class UserNameSerchPopupParts : PopupView {
        [SerializeField] private Text userNameSerchText;
        public void OnSetUserNameSerchValueText(){
            if (userNameSerchText.text.Length == 0) { 
                Debug.LogError("空です",this);
                return;
            }
            Debug.Log(userNameSerchText.text);
        }
    }
}
