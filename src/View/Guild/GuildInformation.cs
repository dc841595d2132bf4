/*
 * Fills the guild top screen from a GuildTopModel. Initialize hands the GuildModel to four child
 * views for basic info, style, rank and title approval, then writes level, battle record, ranking
 * and member count. Next it decides which menu and join buttons appear, based on whether the guild
 * is the user's own, whether the user has applied, and whether the guild feature is released. The
 * guild box gacha banner and the movie list button are switched separately through their own
 * public methods, and the banner sprite is loaded asynchronously from server banner data.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Guild;
using Aries.Coroutines;
using Alice.EventHandler.Guild;
using Alice.AssetBundle.GuildTitle;
using Alice.View.Common;
using Alice.AssetBundle.Banner;
using Alice.Model.Banner;

namespace Alice.View.Guild{
    /// <summary>
    /// 公会情報とTopを継ぎ足したview。
    /// </summary>
    public class GuildInformation : MonoBehaviour {

        // ========================================
        // コンポーネント
        // ========================================

        [SerializeField]
        private GuildBasicInformation guildBasicInformation;        // 上から4段目までのもの。

        [SerializeField]
        private GuildStyleInformation guildStyleInformation;        // 公会名、ステータス、非公開、所属人数、称号ステータス群 etc..

        [SerializeField]
        private GuildRankType guildRankType;        // 公会ランク

        [SerializeField]
        private GuildStyleApproval guildStyleApproval;  // 称号 Approval


        [Header("公会メニューボタン")]
        [SerializeField]
        private GameObject guildConfigurationButton;    // ギルド設定ボタン

        [SerializeField]
        private Text guildLevelValueText;	// 建立レベル表示テキスト

        [SerializeField]
        private Text guildBattleRecordValueText;	// 勝負記録テキスト
	
        [SerializeField]
        private Text guildRankNumValueText;    // Ｇｖｇランキングテキスト

        [SerializeField]
        private Text guildMemberValueText;      // 所属メンバー数のテキスト

        [SerializeField]
        private GameObject tacticsDescriptionButton;    // 戦略説明ボタン

        [SerializeField]
        private GameObject tacticsDescriptionButtonBellIcon;    //戦略説明ベルアイコン

        [SerializeField]
        private GameObject joinInformatonButton;        // 加入情報ボタン

        [SerializeField]
        private GameObject joinInformatonButtonBellIcon;    // 加入情報ベルアイコン

        [SerializeField]
        private GameObject joinRequestButtonParts; // 加入申請ボタン

        [SerializeField]
        private GameObject joinRequestButton; // 加入申請Bボタン

        [SerializeField]
        private GameObject joinRequestButtonBellIcon;    //  加入申請ベルボタン

        [SerializeField]
        private GameObject joinRequestCancelButtonParts; // 加入申請解除ボタン

        [SerializeField]
        private GameObject joinRequestCancelButton; // 加入申請解除Bボタン


        [SerializeField]
        private GameObject guildTitleHistoryButton;     // 公会称号歴史ボタン
        
        [SerializeField]
        private GameObject gvgSearchButton; // 公会登録ボタン
        
        [SerializeField]
        private GameObject personalSettingsButton; // 個人設定ボタン

		// ギルド宝箱ガチャバナー
		[SerializeField]
		private GameObject gvgMovieListButton;                  // ギルド新聞ボタン
		[SerializeField]
		private Image gvgTopEventBannerImage;                   // ギルド宝箱ガチャバナー


        [SerializeField]
        private ObjectPartView objectPartView;


        /// <summary>
        /// The Set* calls only choose visibility. Afterwards, both join buttons receive the same
        /// GuildModel through their components, whether or not they ended up visible.
        /// </summary>
        public void Initialize(GuildTopModel guildTopModel)
        {
            var guildModel = guildTopModel.GuildModel;

            guildBasicInformation.Initialize(guildModel);   // 基本情報
            guildStyleInformation.Initialize(guildModel);   // 細々としたステータス
            guildRankType.Initialize(guildModel.GuildDataModel.GuildRank);    // 公会ランクのsprite・テキスト変更関係
            guildStyleApproval.Initialize(guildModel);      // 称号を公開するかどうか

            // 公会情報の表示
			SetGuildInfomationView(guildModel.GuildDataModel.GuildLevel, guildModel.GuildDataModel.GvgWin, guildModel.GuildDataModel.GvgLose, guildModel.GuildDataModel.Ranking, guildModel.GuildDataModel.JoinMember, guildModel.GuildConfigModel.MaxGuildDataNum);

			SetGuildMenuButtonView (guildModel.IsOwnGuild);

			SetJoinRequestButton (guildModel.IsOwnGuild, guildModel.IsApplying, guildTopModel.MiniTutorialModel.HasGuildReleased);
			// The join information button depends only on HaveAuthority, not on whether this is
			// the user's own guild.
			SetJoinInformatonButton (guildModel.HaveAuthority);

			// Passing 0 turns off all three bell icons; Initialize never turns one on.
			SetButtonBellIconView (0);

            joinRequestButton.GetComponent<GuildJoinRequestButton>().SetGuildModel(guildModel);
            joinRequestCancelButton.GetComponent<GuildJoinRequestCancelButton>().SetGuildModel(guildModel);

            // 称号かくにん！
            if (guildTopModel.GuildModel.IsSetTitle)
            {
                // The title icon is built only when a title is set. The object is then shown or
                // hidden to match, so a guild without a title hides the icon object.
                objectPartView.SetData(102, guildModel.GuildTitleMstModel.GuildTitleMstId, 0);
                objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
            }
            objectPartView.gameObject.SetActive(guildTopModel.GuildModel.IsSetTitle);
        }


		public void SetOpenGuildBoxGachaBannerView(bool enable){
			// Toggles the image's parent, the same object the asynchronous loader below shows once
			// a sprite arrives.
			gvgTopEventBannerImage.transform.parent.gameObject.SetActive (enable);
		}

		/// <summary>
		/// サーバーから送られてきたバナーデータを使って画像を読み込み、表示する。
		/// </summary>
		/// <param name="guildBoxGachaBannerData">Guild box gacha banner data.</param>
		public void SetOpenGuildBoxGachaBannerView(BannerDataModel guildBoxGachaBannerData){
			// The banner stays hidden while loading and stays hidden for null data; the parent
			// reappears only in the callback, after the sprite is assigned.
			gvgTopEventBannerImage.transform.parent.gameObject.SetActive (false);
			if (guildBoxGachaBannerData == null) {
				return;
			}

			// The coroutine runs on this MonoBehaviour, so Unity stops it if this object is
			// deactivated or destroyed before the sprite loads, and the banner then stays hidden.
			StartCoroutine (BannerAssetLoader.Instance.LoadBannerSprite (guildBoxGachaBannerData, res => 
			{
				gvgTopEventBannerImage.sprite = res;
				gvgTopEventBannerImage.transform.parent.gameObject.SetActive (true);
			}));
		}


		/// <summary>
		/// 表示ギルド新聞。
		/// </summary>
		/// <param name="isBanner">If set to <c>true</c> is banner.</param>
		public void SetUiBannerView(bool isBanner){
			// Toggles the same object as SetGvgMovieListButtonActive.
			gvgMovieListButton.SetActive (isBanner);
		}


          
        /// <summary>
        /// 公会情報の表示
        /// </summary>
        /// <param name="guildLevelNum">Guild level.</param>
        /// <param name="gvgWinValueNum">Gvg win count.</param>
        /// <param name="gvgLoseValueNum">Gvg lose count.</param>
        /// <param name="guildRankNumValueNum">Guild ranking.</param>
        /// <param name="guildMemberValueNum">Guild member count.</param>
        /// <param name="guildMaxMemberValueNum">Guild max member count.</param>
		private void SetGuildInfomationView(int guildLevelNum, int gvgWinValueNum, int gvgLoseValueNum, int guildRankNumValueNum, int guildMemberValueNum, int guildMaxMemberValueNum)
        {
            guildLevelValueText.text = guildLevelNum.ToString();

            // Counts get thousands separators; for example, 1234 wins and 5 losses show as 1,234勝
            // 5敗.
            guildBattleRecordValueText.text = string.Format("{0:#,0}勝 {1:#,0}敗", gvgWinValueNum, gvgLoseValueNum);

            // A ranking of 0 or below shows "-", while 12 shows 第12名.
            guildRankNumValueText.text = guildRankNumValueNum <= 0 ? "-" : string.Format("第{0:#,0}名", guildRankNumValueNum);

			// For example, 25 members with a maximum of 30 shows 25/30.
			guildMemberValueText.text = guildMemberValueNum.ToString() + "/" +  guildMaxMemberValueNum.ToString();

        }

		/// <summary>
		/// 自分のギルドの場合かどうか、メニューボタンのViewを切り替える
		/// True メニューボタンを表示
		/// False メニューボタンを非表示
		/// </summary>
		/// <param name="isOwnGuild">自分のギルドかbool</param>
		public void SetGuildMenuButtonView(bool isOwnGuild){
			// All five menu buttons share the one flag, so another guild's screen hides them all.
			guildConfigurationButton.SetActive (isOwnGuild);
			tacticsDescriptionButton.SetActive (isOwnGuild);
			gvgSearchButton.SetActive (isOwnGuild);
			personalSettingsButton.SetActive (isOwnGuild);
			guildTitleHistoryButton.SetActive (isOwnGuild);
		}

        /// <summary>
        /// 加入申請ボタン。
        /// 自分のギルドもしくは申請中の時にボタンを入れ替える
        /// </summary>
        /// <param name="isOwnGuild">If set to <c>true</c> is own guild.</param>
        /// <param name="isApplying">If set to <c>true</c> is applying.</param>
        /// <param name="hasGuildReleased">If set to <c>true</c> guild has been released.</param>
        private void SetJoinRequestButton(bool isOwnGuild, bool isApplying, bool hasGuildReleased)
        {
            // The request button shows only for another guild, with no pending application, once
            // the guild feature is released.
            joinRequestButtonParts.SetActive(isOwnGuild || isApplying ? false : hasGuildReleased);
            // The cancel button shows only for another guild with a pending application and the
            // feature released. Because one needs isApplying and the other its opposite, the two
            // are never visible together.
            joinRequestCancelButtonParts.SetActive(isOwnGuild || !isApplying ? false : hasGuildReleased);
        }

        /// <summary>
        /// 加入情報画面
        /// 権限がある場合のみ入れる
        /// </summary>
        /// <param name="isActive">If set to <c>true</c> is active.</param>
        private void SetJoinInformatonButton(bool isActive)
		{
			joinInformatonButton.SetActive(isActive);
		}

		/// <summary>
		/// ベルアイコンのView表示メソッド
		/// 
		///0 off
        ///1 戦略ボタン
		///2 加入情報ボタン
        ///3 加入申請ボタン
		/// 
		/// </summary>
		/// <param name="isNotificationNum">Is notification number.</param>
		private void SetButtonBellIconView(int isNotificationNum)
		{
			// Each value lights at most one bell; any value other than 1, 2 or 3 hides all three.
			tacticsDescriptionButtonBellIcon.SetActive (isNotificationNum == 1);
			joinInformatonButtonBellIcon.SetActive (isNotificationNum == 2);
            joinRequestButtonBellIcon.SetActive(isNotificationNum == 3);
        }


		/// <summary>
		/// ギルドムービーリストボタンの表示を切り替える
		/// </summary>
		/// <param name="flg"></param>
		public void SetGvgMovieListButtonActive(bool flg)
		{
			// Shares its target with SetUiBannerView, so the later call of the two decides
			// visibility.
			gvgMovieListButton.SetActive(flg);
		}
        
        
	}
}
