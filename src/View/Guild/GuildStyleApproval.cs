/*
 * Shows either the approval-required icon or the automatic-approval icon for a guild, chosen from
 * IsAutoAccept.
 */
using Alice.Model.Guild;
using UnityEngine;

namespace Alice.View.Guild
{
    public class GuildStyleApproval : MonoBehaviour
    {
        [Header("承認制")]
        [SerializeField]
        private GameObject guildApprovalIconImage;

        [Header("自動承認制")]
        [SerializeField]
        private GameObject guildAutomaticApprovalIconImage;

        private void Start()
        {
            // Both icons start hidden. Start runs once before the component's first frame update,
            // so an Initialize call made before then is undone here.
            guildApprovalIconImage.SetActive(false);
            guildAutomaticApprovalIconImage.SetActive(false);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            // Exactly one icon ends up active: false shows the approval icon, true the automatic
            // one.
            SetGuildStyleApprovalView(guildModel);
        }

        /// <summary>
        /// ギルド スタイル・承認
        /// </summary>
        private void SetGuildStyleApprovalView(GuildModel guildModel)
        {
            // 承認制
            guildApprovalIconImage.SetActive(guildModel.GuildDataModel.IsAutoAccept == false);

            // 自動承認制
            guildAutomaticApprovalIconImage.SetActive(guildModel.GuildDataModel.IsAutoAccept);
        }
    }
}
