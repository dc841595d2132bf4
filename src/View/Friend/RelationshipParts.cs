/*
 * Shows the follow relationship between two users by loading sprites from Resources into four
 * images, and records a block as a flag. The relation arrives as a string, and SetUI fills only
 * the images that match it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Friend 
{
	public class RelationshipParts : MonoBehaviour 
	{
		public Image followPointImage;
		public Image followedPointImage;
		public Image followArrowImage;
		public Image followedArrowImage;

		public bool blocked;

		public void SetUI(string relation) 
		{
			// Only the four listed strings change anything; any other value, null included,
			// matches no case and does nothing. Nothing is reset first, so sprites and the blocked
			// flag set by an earlier call stay in place.
			switch (relation)
			{
			case "FOLLOW":
				followPointImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowIcon001Image");
				followArrowImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowArrow002Image");

				break;
			case "FOLLOWED":
				followedPointImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowIcon001Image");
				followedArrowImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowArrow001Image");

				break;
			// FRIEND fills both sides: each point gets the same icon, and each arrow gets the
			// sprite the one-way cases use for that side.
			case "FRIEND":
				followPointImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowIcon001Image");
				followedPointImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowIcon001Image");
				followArrowImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowArrow001Image");
				followedArrowImage.sprite = Resources.Load<Sprite>("Image/Friend/FriendListFllowArrow002Image");

				break;
			// BLOCK only sets the flag and loads no sprites.
			case "BLOCK":
				blocked = true;

				break;
			}
		}
	}
}
