/*
 * Builds the list of guild join requesters by cloning a template object under a container and
 * recording each clone in guildJoinRequestUserList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.Util;


namespace Alice.View.Guild
{
    /// <summary>
    /// ギルド加入申請者グループ.
    /// </summary>
    public class GuildJoinRequestUserGroupParts : MonoBehaviour
    {
        /// <summary>
        /// ギルド加入申請者表示用一覧.
        /// </summary>
        [SerializeField]
        GameObject setGuildJoinRequestUserInstance;

        /// <summary>
        /// ギルド加入申請者達.
        /// </summary>
        [SerializeField]
        GameObject guildJoinRequestUserParts;

        /// <summary>
        /// 申請者不在.
        /// </summary>
        [SerializeField]
        GameObject MemberAbsence;

        /// <summary>
        /// ギルド加入申請者リスト表示数.
        /// </summary>
        [SerializeField]
        List<GameObject> guildJoinRequestUserList = new List<GameObject>();

        /// <summary>
        /// ギルド加入申請者表示を一覧でセット.
        /// </summary>
        /// <param name="guildJoinRequestUserListValue"></param>
        public void SetGuildJoinRequestUserSelect(int guildJoinRequestUserListValue)
        {

            // Adds clones without removing earlier ones, so calling with 3 twice leaves six rows;
            // zero or a negative count adds none.
            for (int i = 0; i < guildJoinRequestUserListValue; i++)
            {
                var joinRequestUser = Instantiate(guildJoinRequestUserParts);
                // Passing false keeps the template's local position, rotation and scale under the
                // new parent, which suits a layout container.
                joinRequestUser.transform.SetParent(setGuildJoinRequestUserInstance.transform, false);
                // The list grows with every call and is the record of every row created here.
                guildJoinRequestUserList.Add(joinRequestUser);
            }
        }
    }
}
