/*
 * Fills one member row of a guild list: text fields, icons loaded by name from Resources, and
 * whether the withdraw and remove buttons are visible. Each setter writes one part of the row, and
 * the string setters log an error and leave that part unchanged when given null. Start fills every
 * part except login days with fixed values, shows withdraw, hides remove, and runs the favourite
 * toggle once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace  Alice.View.Guild
{
	public class GuildMemberListPartsOld : MonoBehaviour
	{
//ユーザーアイコンImage
		[SerializeField] Image guildMemberActionTypeIconImage;
//ユーザ名のテキスト
		[SerializeField] Text guildMemberNameValueText;
//評価順のテキスト
		[SerializeField] Text memberRankingCountValueText;
//ユーザーお気に入りアバターImage
		[SerializeField] GameObject favoritePridelorMemberAvater;
//ユーザーお気に入りカードImage
		[SerializeField] GameObject favoritePridelorMemberCard;
//脱退
		[SerializeField] GameObject withdrawalButton;
//除名
		[SerializeField] GameObject removeButton;
//ユーザー役職アイコンImage
		[SerializeField] Image guildMemberRoleTypeIconImage;
//ユーザー役職Imageテキスト
		[SerializeField] Text guildMemberRoleValueText;
//たたかう力のテキスト
		[SerializeField] Text guildMemberPowerValueText;
//GVGステータスのテキスト
		[SerializeField] Text rearguardGvgTimeValueText;
//ログイン日数
		[SerializeField] Text guildMemberLoginDaysValueText;


		/// <summary>
		/// Chooses which favourite image the next toggle call shows: true shows the card and false
		/// the avatar; each toggle flips it.
		/// </summary>
		[SerializeField] bool isPridelorMemberCard;

		void Start ()
		{
			SetMemberRankingCountValueText ("第1名");
			SetGuildMemberActionTypeIconImage ("ItemImage001");
			SetGuildMemberNameValueText ("無意義字串", "無意義字串");
			SetFavoritePridelorMemberCardImage ("BaseCardImage");
			SetFavoritePridelorMemberAvaterImage ("AvaterSampleImage");
			SetGuildMemberRoleTypeIconImage ("ItemImage001");
			SetGuildMemberRoleValueText ("無意義字串");
			SetGuildMemberPowerValueText ("無意義字串");
			SetRearguardGvgTimeValueText ("無意義字串");
			SetWithdrawalButton (true);
			SetRemoveButton (false);
			OnSetFavoritePridelorMemberImage ();
		}

// 評価ランキングの順位：ランキング1位テキスト
		public void SetMemberRankingCountValueText (string memberRankingCountValueString)
		{
			if (memberRankingCountValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			memberRankingCountValueText.text = memberRankingCountValueString;
		}

//ユーザアイコン：通常攻撃アイコン1の設定
		public void SetGuildMemberActionTypeIconImage (string guildMemberActionTypeIconImageString)
		{
			if (guildMemberActionTypeIconImageString == null) {
				Debug.LogError ("画像が存在しない", this);
				return;
			}
			// The sprite is looked up under Image/Alice/Item/ by the given name; Resources.Load
			// returns null when no asset matches, which leaves the Image with no sprite.
			guildMemberActionTypeIconImage.sprite = Resources.Load<Sprite> ("Image/Alice/Item/" + guildMemberActionTypeIconImageString);
		}

//ユーザ名：ユーザ名のテキスト
//ユーザ名：LV数値のテキスト
		public void SetGuildMemberNameValueText (string guildMemberNameValueString, string guildMemberLevelValueString)
		{
			if (guildMemberNameValueString == null || guildMemberLevelValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			// Name and level are joined with " LV.", e.g. "Hero" and "12" give "Hero LV.12"; a
			// null in either argument leaves the text unchanged.
			guildMemberNameValueText.text = guildMemberNameValueString + " LV." + guildMemberLevelValueString;
		}

//ユーザのお気に入りカードアイコン
		public void SetFavoritePridelorMemberCardImage (string favoritePridelorMemberCardImageName)
		{
			if (favoritePridelorMemberCardImageName == null) {
				Debug.LogError ("画像が存在しない", this);
				return;
			}
			// Needs an Image component on the card object; otherwise GetComponent returns null and
			// the assignment throws.
			favoritePridelorMemberCard.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Image/Alice/Card/" + favoritePridelorMemberCardImageName);
		}

//お気に入りAKBメンバーのポートレート表示と立ち絵表示
		public void OnSetFavoritePridelorMemberImage ()
		{
			// Shows exactly one of the two images, then flips the flag: starting from false, the
			// first call shows the avatar and the next shows the card.
			favoritePridelorMemberAvater.SetActive (!isPridelorMemberCard);
			favoritePridelorMemberCard.SetActive (isPridelorMemberCard);
			isPridelorMemberCard = !isPridelorMemberCard;
		}

//ユーザのお気に入りアバター
		public void SetFavoritePridelorMemberAvaterImage (string favoritePridelorMemberAvaterImageName)
		{
			if (favoritePridelorMemberAvaterImageName == null) {
				Debug.LogError ("画像が存在しない", this);
				return;
			}
			// Avatar sprites come from Image/Alice/Avater/, card sprites from Image/Alice/Card/,
			// and both icons from Image/Alice/Item/.
			favoritePridelorMemberAvater.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Image/Alice/Avater/" + favoritePridelorMemberAvaterImageName);
		}

//ユーザ役職アイコン
		public void SetGuildMemberRoleTypeIconImage (string guildMemberRoleTypeIconImageString)
		{
			if (guildMemberRoleTypeIconImageString == null) {
				Debug.LogError ("画像が存在しない", this);
				return;
			}
			guildMemberRoleTypeIconImage.sprite = Resources.Load<Sprite> ("Image/Alice/Item/" + guildMemberRoleTypeIconImageString);
		}

//ユーザ役職テキスト
		public void SetGuildMemberRoleValueText (string guildMemberRoleValueString)
		{
			if (guildMemberRoleValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}
			guildMemberRoleValueText.text = guildMemberRoleValueString;
		}

//たたかう力のテキスト
		public void SetGuildMemberPowerValueText (string guildMemberPowerValueString)
		{
			if (guildMemberPowerValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}	
			guildMemberPowerValueText.text = guildMemberPowerValueString;
		}

// GVGステータスのテキスト
		public void SetRearguardGvgTimeValueText (string rearguardGvgTimeValueString)
		{
			if (rearguardGvgTimeValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}	
			rearguardGvgTimeValueText.text = rearguardGvgTimeValueString;
		}	

// ログイン日数：日数値のテキスト
		public void SetGuildMemberLoginDaysValueText (string guildMemberLoginDaysValueString)
		{
			if (guildMemberLoginDaysValueString == null) {
				Debug.LogError ("値が存在しない", this);
				return;
			}	
			// Login days is the only text setter that Start does not call, so this field keeps its
			// scene text until it is set here.
			guildMemberLoginDaysValueText.text = guildMemberLoginDaysValueString;
		}

		public void SetRemoveButton (bool isRemove)
		{
			// Each button's visibility is set independently of the other.
			removeButton.SetActive (isRemove);
		}

		public void SetWithdrawalButton (bool isWithdrawal)
		{
			withdrawalButton.SetActive (isWithdrawal);
		}
	}
}
