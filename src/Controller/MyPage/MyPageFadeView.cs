/*
 * Drives the my page fade Animator's integer "OpenStory": 1 on fade out, 2 on opening the story
 * popup, 3 on closing it and 4 on fading back in. Bool flags stop a value repeating: fade out
 * needs isStoryUi false, fade in needs it true, open and close pair on isStoryParts, and
 * OnSetSwitchMyPageView alternates fade out and fade in.
 */
using Alice.Model.User;
using Alice.View.MyPage;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.MyPage
{
    public class MyPageFadeView : MonoBehaviour
    {
		UserModel userModel;
		public UserModel UserModel
		{
			get
			{
				return userModel;
			}
			set
			{
				userModel = value;
			}
		}
		[SerializeField]
	    Animator myPageFade;
	    [SerializeField]
	    MyPageStoryPopUpParts myPageStoryPopUpParts;
	    private bool isStoryUi;
	    private bool isStoryParts;
	    private bool isMyPageParts = true;
		
		public void OnSetSwitchMyPageView()
	    {
		    if (isMyPageParts)
		    {
			    SetMyPageUiFadeOut();
		    }
		    else
		    {
				SetMyPageBackUiFadeIn();
			}

			isMyPageParts = !isMyPageParts;
		}

		public void SetMyPageUiFadeOut()
	    {
		    Debug.Log("SetMyPageUiFadeOut()");
		    if (isStoryUi) return;
		    myPageFade.SetInteger("OpenStory",1);
		    isStoryUi = true;
	    }

	    public void OnSetMyPageOpenStory()
	    {
			if (!isStoryParts)
			{
				if (UserModel != null)
				{
					// With a UserModel, the value 2 and the flag are set only when the popup's
					// SetUI calls back.
					myPageStoryPopUpParts.SetUI(UserModel.GvgCharacterMstId, () =>
					{
						myPageFade.SetInteger("OpenStory", 2);
						isStoryParts = true;
					});
				}
				else
				{
					myPageFade.SetInteger("OpenStory", 2);
					isStoryParts = true;
				}
			}
		}
	    
	    public void OnSetMyPageCloseStory()
	    {
		    if (isStoryParts)
		    {
				myPageFade.SetInteger("OpenStory", 3);
				isStoryParts = false;
			}
	    }

	    public void SetMyPageBackUiFadeIn()
	    {
		    if (!isStoryUi) return;
		    myPageFade.SetInteger("OpenStory", 4);
		    isStoryUi = false;
	    }
    }
}
