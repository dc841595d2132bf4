/*
 * Shows a member count as "current/max" on one Text; for example "8" and "30" give "8/30".
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class InvitationApprovalManagementFooterPagerParts : MonoBehaviour {
        [SerializeField] private Text memberListCountValueText;
        public void SetMemberListCountValueText(string memberListCountValueString, string memberListCountMaxValueString){
            // Either null argument logs an error with this component as context and leaves the
            // previous text in place.
            if (memberListCountValueString == null || memberListCountMaxValueString == null) { 
                Debug.LogError("値が存在しない", this);
                return;
            }
            memberListCountValueText.text = memberListCountValueString + "/" + memberListCountMaxValueString;
        }
    }
}
