/*
 * Two MonoBehaviours render one relationship record. FriendFollowViewForList writes total power
 * and whole days since login, binds the record's user id into five action buttons, then
 * deactivates the buttons that do not apply to the list type. FriendFollowViewForView shows
 * attack, defence and a favorite member value. SetUI has to run before a button is clicked,
 * because each button sends the target id it was given here.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.RelationShip;

namespace Alice.View.Friend
{
    public class FriendFollowViewForList : MonoBehaviour
    {
        [SerializeField]
        private Text totalPowerText;
        [SerializeField]
        private Text loginTime;
        [SerializeField]
        private Button friendDeleteButton = null;
        [SerializeField]
        private Button friendUnblockButton = null;
        [SerializeField]
        private Button friendDeleteFwerButton = null;
        [SerializeField]
        private Button friendAproveFwerButton = null;
        [SerializeField]
        private Button friendFollowButton = null;

        /// <summary>
        /// Each button object must carry the component fetched below, and the follow slot needs a
        /// FriendRegistButton; if GetComponent finds none, the setTargetId call fails.
        /// </summary>
        public void SetUI(RelationShipDataRecord act, FriendFollowParts.ListType type)
        {
            totalPowerText.text = act.totalPower.ToString();

            // Days is the whole-day part of local now minus loginTime: 2 days 23 hours shows 2,
            // and a loginTime in the future gives a negative count.
            TimeSpan tSpan = System.DateTime.Now.Subtract(act.loginTime);
            loginTime.text = tSpan.Days.ToString() + "日前";

            friendDeleteButton.GetComponent<FriendDeleteButton>().SetTargetId(act.targetUserId);
            friendUnblockButton.GetComponent<FriendUnblockButton>().setTargetId(act.targetUserId);
            friendDeleteFwerButton.GetComponent<FriendFollowerDelButton>().setTargetId(act.targetUserId);
            friendAproveFwerButton.GetComponent<FriendAproveButton>().setTargetId(act.targetUserId);
            friendFollowButton.GetComponent<FriendRegistButton>().setTargetId(act.targetUserId);

            SetButton(type);
        }
        /// <summary>
        /// Each case deactivates the buttons that list does not use. FOLLOWED keeps follower delete
        /// and approve, BLOCK keeps unblock, FOLLOW keeps delete, and any other value keeps follow.
        /// </summary>
        private void SetButton(FriendFollowParts.ListType type)
        {
            switch (type)
            {
                case FriendFollowParts.ListType.FOLLOWED:
                    this.friendDeleteButton.gameObject.SetActive(false);
                    this.friendUnblockButton.gameObject.SetActive(false);
                    this.friendFollowButton.gameObject.SetActive(false);
                    break;
                case FriendFollowParts.ListType.BLOCK:
                    this.friendDeleteButton.gameObject.SetActive(false);
                    this.friendDeleteFwerButton.gameObject.SetActive(false);
                    this.friendAproveFwerButton.gameObject.SetActive(false);
                    this.friendFollowButton.gameObject.SetActive(false);
                    break;
                case FriendFollowParts.ListType.FOLLOW:
                    this.friendUnblockButton.gameObject.SetActive(false);
                    this.friendDeleteFwerButton.gameObject.SetActive(false);
                    this.friendAproveFwerButton.gameObject.SetActive(false);
                    this.friendFollowButton.gameObject.SetActive(false);
                    break;
                default:
                    this.friendUnblockButton.gameObject.SetActive(false);
                    this.friendDeleteFwerButton.gameObject.SetActive(false);
                    this.friendAproveFwerButton.gameObject.SetActive(false);
                    this.friendDeleteButton.gameObject.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Fills three text fields from a record, with no buttons and no list type; favoriteText shows
    /// favoritePridelorMember1 through ToString.
    /// </summary>
    public class FriendFollowViewForView : MonoBehaviour
    {
        [SerializeField]
        private Text attackPowerText;
        [SerializeField]
        private Text defencePowerText;
        [SerializeField]
        private Text favoriteText;
        public void SetUI(RelationShipDataRecord act)
        {
            attackPowerText.text = act.attackTotalPower.ToString();
            defencePowerText.text = act.defenceTotalPower.ToString();
            favoriteText.text = act.favoritePridelorMember1.ToString();
        }
    }
}
