/*
 * Holds a player's personal guild settings as bool arrays and a dropdown index, mirrored onto
 * toggle groups and a Dropdown. Start seeds fixed defaults and pushes them to the UI through
 * SetRearguardGvgTimeToggle. OnSetPersonalSetting copies the UI back into the arrays and logs the
 * choices.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
	public class PersonalSetting : MonoBehaviour 
	{
		[SerializeField]
		private Toggle[] rearguardGvgTimeToggleList;
		[SerializeField]
		private bool[] isRearguardGvgTimeList;
		[SerializeField]
		private Toggle[] invitationToggleList;
		[SerializeField]
		private bool[] isInvitationList;
		[SerializeField]
		private Toggle[] actionTypeToggleList;
		[SerializeField]
		private bool[] isActionTypeList;
		[SerializeField]
		private Dropdown guildRankDropdown;
		[SerializeField]
		private int guildRankDropdownValue;
		[SerializeField]
		private int isRearguardGvgTimeListTrueNum;

		// Use this for initialization
		void Start () 
		{
			// These writes need the bool arrays sized in the inspector to at least 6, 2 and 3
			// entries.
			isRearguardGvgTimeList[0] = false;
			isRearguardGvgTimeList[1] = true;
			isRearguardGvgTimeList[2] = false;
			isRearguardGvgTimeList[3] = true;
			isRearguardGvgTimeList[4] = false;
			isRearguardGvgTimeList[5] = false;
			
			isInvitationList[0] = true;
			isInvitationList[1] = false;

			isActionTypeList[0] = true;
			isActionTypeList[1] = false;
			isActionTypeList[2] = false;

			guildRankDropdownValue = 2;

			SetRearguardGvgTimeToggle();
		}
		//後衛希望boolセット

		public void SetRearguardGvgTimeToggle()
		{
			// The loops run over the toggle arrays, so each bool array needs at least as many
			// entries as its toggles.
			for(int i = 0; i < rearguardGvgTimeToggleList.Length; i++)
			{
				if(isRearguardGvgTimeList[i])
				{
					// The count adds to whatever value the field already holds; with six toggles
					// and the Start defaults it grows by 2, for entries 1 and 3.
					isRearguardGvgTimeListTrueNum += 1;
				}
				rearguardGvgTimeToggleList[i].isOn = isRearguardGvgTimeList[i];
			}
			for(int i = 0; i < invitationToggleList.Length; i++)
			{
				invitationToggleList[i].isOn = isInvitationList[i];
			}
			for(int i = 0; i < actionTypeToggleList.Length; i++)
			{
				actionTypeToggleList[i].isOn = isActionTypeList[i];
			}

			guildRankDropdown.value = guildRankDropdownValue;
		}

		//クリックしたらboolセット
		public void OnSetPersonalSetting()
		{
			for(int i = 0; i < rearguardGvgTimeToggleList.Length; i++)
			{
				isRearguardGvgTimeList[i] = rearguardGvgTimeToggleList[i].isOn;
				if(isRearguardGvgTimeList[i])
				{
					Debug.Log("後衛希望設定:" + i);
					// Each checked toggle adds one to the running count and each unchecked toggle
					// subtracts one, so six toggles with two checked change it by 2 minus 4, that
					// is minus 2.
					isRearguardGvgTimeListTrueNum += 1;
				}else{
					isRearguardGvgTimeListTrueNum -= 1;
				}
			}
			// This only logs a message; the arrays keep whatever was selected.
			if(isRearguardGvgTimeListTrueNum > 2)
			{
				Debug.Log("後衛希望設定が2つ以上選ばれている");
			}

			for(int i = 0; i < invitationToggleList.Length; i++)
			{
				isInvitationList[i] = invitationToggleList[i].isOn;
				if(isInvitationList[i])
				{
					Debug.Log("勧誘:" + i);
				}
			}
			for(int i = 0; i < actionTypeToggleList.Length; i++)
			{
				isActionTypeList[i] = actionTypeToggleList[i].isOn;
				if(isActionTypeList[i])
				{
					Debug.Log("得意役割:" + i);
				}
			}

			guildRankDropdownValue = guildRankDropdown.value;
			Debug.Log("ギルドランク:" + guildRankDropdownValue);
		}


	
	}
}
