/*
 * Builds the list of user titles from a UserTitleSelectModel: Initialize first destroys rows made
 * by earlier calls, then creates one row per title under userTitleViewList, or shows a nothing
 * label when there are none. Created rows are tracked in userTitleList so the next call can remove
 * them.
 */
using System.Collections.Generic;
using Alice.Model.Guild;
using Alice.View.Profile;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;

namespace Alice.View
{
	public class UserTitleListParts : MonoBehaviour
	{
		public GuildUserConfigModel guildUserConfigModel;

		[SerializeField]
		private GameObject userTitleViewList = null;
		[SerializeField]
		private GameObject userTitleListPrefab = null;
		[SerializeField]
		private Text userTitleCountText = null;
		[SerializeField]
		private GameObject userTitleNothingText = null;

		/// <summary>
		/// Tracks only rows made by AddListItem, so ClearList destroys those and nothing else under
		/// the list.
		/// </summary>
		private List<GameObject> userTitleList = new List<GameObject>();

		/** 初期画面の情報設定 */
		public void Initialize(UserTitleSelectModel userTitleSelectModel)
		{
            // Clearing first keeps repeated Initialize calls from stacking duplicate rows.
            this.ClearList();

			// The nothing label is hidden when titles exist and shown otherwise, so it never sits
			// beside real rows.
			if (userTitleSelectModel.ExistsUserTitleModelList)
			{
				foreach(UserTitleModel userTitleModel in userTitleSelectModel.UserTitleModelList)
				{
					AddListItem(userTitleModel);
				}
				userTitleNothingText.SetActive(false);
			}
			else
			{
				userTitleNothingText.SetActive(true);
			}	
        }

		private void ClearList()
		{
			// Destroy is deferred by Unity to the end of the frame, but the list is emptied at
			// once, so new rows are tracked separately.
			userTitleList.ForEach(prefab => {
                Destroy(prefab);
            }
            );
            userTitleList.Clear();
		}

        private void AddListItem(UserTitleModel userTitleModel)
		{
			GameObject userTitleListParts = (GameObject)GameObject.Instantiate(this.userTitleListPrefab, Vector3.zero, Quaternion.identity);
			// Passing false keeps the prefab's local layout rather than its world position under
			// the list container.
			userTitleListParts.transform.SetParent(this.userTitleViewList.transform, false);

			userTitleList.Add(userTitleListParts);

			// Each row gets its object view set before its text UI, both from the same title
			// model.
			userTitleListParts.GetComponent<UserTitleSelectView>().SetObjectView(userTitleModel);
			userTitleListParts.GetComponent<UserTitleSelectView>().SetUI(userTitleModel);
		}

		private void SetTitleNum(GuildModel guildModel)
		{
			// Shows member count over the configured maximum, so 12 members with a maximum of 30
			// gives "12/30".
			this.userTitleCountText.text = string.Format("{0}/{1}", guildModel.GuildUserModelList.Count, guildModel.GuildConfigModel.MaxGuildDataNum);
		}
	}
}
