/*
 * Fills one row of the guild ranking list. Initialize sets the master's job parts, and it either
 * binds the detail button to the guild's id or hides the button for a dissolved guild.
 * SetGuildRankingListView writes the texts and picks the rank display. Ranks 1 to 9 show the first
 * ribbon and one rank image; other ranks show the second ribbon with a text value.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Deck;
using Alice.Model.Guild;

namespace Alice.View.GuildRanking
{
	/// <summary>
	/// ギルド一覧画面のギルド情報１行分を表示するクラス。
	/// </summary>
	public class GvgEventGuildRankingListView : MonoBehaviour
	{
		// ギルドマスターのジョブ表示
		[SerializeField]
		private JobParts jobParts;

		// ギルド名
		[SerializeField]
		private Text guildNameValueText;

		// ギルドレベル
		[SerializeField]
		private Text guildLevelValueText;

		// ギルドメンバー数
		[SerializeField]
		private Text guildMemberNumValueText;

		// 獲得ポイント
		[SerializeField]
		private Text winPointValueText;

		//	合計ポイント
		[SerializeField]
		private Text totalPointValueText;

		// ギルドマスター名
		[SerializeField]
		private Text guildMasterNameValueText;

		///////// 順位 ///////////

		// 1位〜9位用リボン
		[SerializeField]
		private GameObject rankingRibbon001Image;

		// 1位から9位まで用　順位数値テキスト
		[SerializeField]
		private GameObject[] rankingTextImageList;

		// 10位以下用リボン
		[SerializeField]
		private GameObject rankingRibbon002Image;

		// 10位以下用　順位数値テキスト
		[SerializeField]
		private Text guildRankingValueText;

		// 選択中時の枠
		[SerializeField]
		private GameObject selectFrameImage;


		[SerializeField]
		private GameObject guildDetailButton;

		public void Initialize( GuildGvgEventRankingGuildModel guildGvgEventRankingGuildModel )
		{
			jobParts.Initialize(
				guildGvgEventRankingGuildModel.MasterCharacterModel,
				false,
				null
			);

			jobParts.SetGuildMasterView();

			// A dissolved guild gets no detail button. Otherwise its GuildDataId is passed to the
			// GuildInformationButton on that object.
			if ( !guildGvgEventRankingGuildModel.IsDissolution ) {
				var id = guildGvgEventRankingGuildModel.GuildGvgEventRankingGuildDataModel.GuildDataId;
				guildDetailButton.GetComponent<Alice.View.Guild.GuildInformationButton>().SetData( id );
			} else {
				guildDetailButton.SetActive( false );
			}
		}

		/// <summary>
		/// ギルド一覧リストの各項目にギルド情報をセットする。
		/// </summary>
		public void SetGuildRankingListView(
			bool isOwn,
			int guildrankingNum,
			string guildNameValueString,
			int guildLevelValueNum,
			int guildMemberNum,
			string guildMasterNameValueString,
			long totalPointValueNum,
			int winPointValueNum
		)
		{
			// 自ギルド選択枠
			selectFrameImage.SetActive( isOwn );

			// This sets the plain number first; for ranks outside 1 to 9, the else branch below
			// overwrites it.
			guildRankingValueText.text = guildrankingNum.ToString();

			guildNameValueText.text = guildNameValueString;

			guildLevelValueText.text = "Lv." + guildLevelValueNum.ToString();

			guildMemberNumValueText.text = guildMemberNum.ToString() + "人";

			guildMasterNameValueText.text = guildMasterNameValueString;

			// The #,0 format groups thousands with the current culture's separator, e.g. 1234567
			// gives 1,234,567, and 0 shows as 0.
			winPointValueText.text = string.Format( "{0:#,0}", winPointValueNum );

			totalPointValueText.text = string.Format( "{0:#,0}", totalPointValueNum );


			//1位から9位用のリボンと
			rankingRibbon001Image.SetActive( guildrankingNum >= 1 && guildrankingNum <= 9 );

			//10位以降用のリボンを
			rankingRibbon002Image.SetActive( guildrankingNum >= 10 || guildrankingNum < 1 );



			if ( guildrankingNum >= 1 && guildrankingNum <= 9 ) {	//1位から9位のふるまい

				//1位から9位のテキスト
				for ( int i = 0; i < rankingTextImageList.Length; i++ ) {
					// Only the image at index rank-1 stays active, e.g. rank 3 leaves element 2
					// on. The list needs nine entries for every rank from 1 to 9 to show.
					rankingTextImageList[i].SetActive( i == guildrankingNum - 1 );
				}
			} else {	//10位以降のふるまい

				// A rank below 1 shows "-"; otherwise, for example, 1234 shows as "第1,234名".
				guildRankingValueText.text = guildrankingNum < 1 ? "-" : string.Format( "第{0:#,0}名", guildrankingNum );

			}
		}
	}
}
