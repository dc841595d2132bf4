/*
 * Fills one guild card shown to a player without a guild: the master portrait, name, level,
 * master, ranking, member count, recruiting comment, rank emblem, approval-mode icon, and the join
 * or cancel buttons. Initialize stores the model and fills every part from it. It also chooses the
 * status icon from the screen type and from whether the player is already applying. The same model
 * is handed to the join and cancel buttons, and the guild id goes to the information button.
 */
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class NotAffiliationGuildInformation : MonoBehaviour {
        [SerializeField] private GameObject[] guildRankList;
		
        [SerializeField] private Text guildNameValueText;
        [SerializeField] private Text guildLevelValueText;
        [SerializeField] private Text guildMasterValueText;
        [SerializeField] private Text guildRankNumValueText;
        [SerializeField] private Text guildMemberValueText;
        [SerializeField] private Text guildCommentValueText;
        [SerializeField] private GameObject joinRequestIcon;
        [SerializeField] private GameObject RecommendedIcon;
        [SerializeField] private GameObject approvalIcon;
        [SerializeField] private GameObject automaticApprovalIcon;
        [SerializeField] private GameObject guildInformationButton;
        [SerializeField] private GameObject joinRequestButton;
        [SerializeField] private GameObject joinRequestCancelButton;
        [SerializeField] private Deck.JobParts jobParts;
		[SerializeField] private GuildRankType guildRankType;

        /// <summary>
        /// ギルドのModelのプロパティ
        /// </summary>
        /// <value>guildModel</value>
        public GuildModel guildModel { get; private set; }
        
		/// <summary>
		/// Applying shows the join-request icon, Recommend shows the recommended icon, and Search
		/// shows neither.
		/// </summary>
		public enum ViewType {
			Applying,
			Recommend,
			Search
		}		

        public void Initialize(GuildSearchViewType guildSearchViewType, GuildModel guildModel){
            this.guildModel = guildModel;
            jobParts.Initialize(guildModel.GetMasterCharacterModel(), false);
			jobParts.SetGuildMasterView();
            // The guild rank is converted through the config's ReverseRankIndex before it is
            // passed to SetGuildNameView.
            int rank = guildModel.GuildConfigModel.ReverseRankIndex(guildModel.GuildDataModel.GuildRank);
            SetGuildNameView(guildModel.GuildDataModel.GuildName, rank);
            SetGuildInfomationView(guildModel.GuildDataModel.GuildLevel, guildModel.GuildDataModel.MasterName, guildModel.GuildDataModel.Ranking, guildModel.GuildDataModel.JoinMember, guildModel.GuildConfigModel.MaxGuildDataNum, guildModel.GuildDataModel.SubscriptionComment);
            SetGuildInformationButtonTypeView(guildModel.IsApplying);
            SetGuildJoinRequestButtonView(guildModel);
			guildRankType.Initialize(guildModel.GuildDataModel.GuildRank);
            // The approval icons are updated only for guilds the player is not applying to; for an
            // applied guild they keep whatever state they already had.
            if (guildModel.IsApplying == false) {
                SetApprovalIcon(guildModel.GuildDataModel.IsAutoAccept);
            }            
            // Any GuildSearchViewType other than the two cases below leaves the default Search
            // type.
            ViewType viewType = ViewType.Search;
            switch (guildSearchViewType) {
                case GuildSearchViewType.Reccomend://レコメンドの時
                 // Applying takes priority, so a recommended guild the player has applied to gets
                 // Applying, and otherwise Recommend.
                 viewType = guildModel.IsApplying ? ViewType.Applying: ViewType.Recommend;               
                    break;
                case GuildSearchViewType.Search://検索の時
                    viewType = guildModel.IsApplying ? ViewType.Applying : ViewType.Search;
                    break;
            }
            SetGuildInformationIconViewType(viewType);
        }
        public void SetGuildNameView(string guildNameValueString, int guildRankNum){
			guildNameValueText.text = guildNameValueString;
        }
        public void SetGuildInfomationView(int guildLevelNum, string guildMasterValueString, int guildRankNumValueNum, int guildMemberValueNum, int guildMaxMemberValueNum, string guildCommentValueString){
            guildLevelValueText.text = "Lv." + guildLevelNum;
            guildMasterValueText.text = guildMasterValueString;
            // Rankings above zero get thousands separators, so 1234 becomes "第1,234名"; a ranking
            // of zero or below shows "-".
            guildRankNumValueText.text = guildRankNumValueNum > 0 ? string.Format("第{0:#,0}名", guildRankNumValueNum) : "-" ;
            // Shows the current and maximum member counts, for example 18 and 30 as "18/30".
            guildMemberValueText.text = guildMemberValueNum + "/" + guildMaxMemberValueNum;
            guildCommentValueText.text = guildCommentValueString;
        }
        /// <summary>
        /// ギルドへの参加申請状態の時に表示（photoStudy2/10の画像のアイコン）
        /// </summary>
        public void SetGuildInformationIconViewType(ViewType iconViewType){
            joinRequestIcon.SetActive(iconViewType == ViewType.Applying);
            RecommendedIcon.SetActive(iconViewType == ViewType.Recommend);
        }
        /// <summary>
        /// Exactly one of the manual-approval and automatic-approval icons is active.
        /// </summary>
        public void SetApprovalIcon(bool isAutoAccept){
            approvalIcon.SetActive(!isAutoAccept);
            automaticApprovalIcon.SetActive(isAutoAccept);
        }
        /// <summary>
        /// 参加申請状態の時はボタンを押せないようにする。
        /// </summary>
        /// <param name="isJoinRequest">参加申請状態かどうか</param>
        public void SetGuildInformationButtonTypeView(bool isJoinRequest){
            // While a request is pending, the join button is hidden and the cancel button is
            // shown; otherwise it is the reverse.
            joinRequestButton.SetActive(!isJoinRequest);
            joinRequestCancelButton.SetActive(isJoinRequest);
        }
        public void SetGuildJoinRequestButtonView(GuildModel guildModel){
            guildInformationButton.GetComponent<GuildInformationButton>().SetData(guildModel.GuildDataModel.GuildDataId);
            joinRequestButton.GetComponent<GuildJoinRequestButton>().SetGuildModel(guildModel);
            joinRequestCancelButton.GetComponent<GuildJoinRequestCancelButton>().SetGuildModel(guildModel);
        }
    }
}
