using UnityEngine;
using UnityEngine.UI;
using Boomlagoon.JSON;

namespace Alice.View.MemberLibrary{
	/// <summary>
	/// Profile panel filled from JSON values. Every setter rejects null (or a count of zero): it
	/// logs an error and returns, so the field keeps its previous sprite or text. An empty string
	/// is not rejected and is shown as given.
	/// </summary>
	public class CardStatusParts : MonoBehaviour {

		/// <summary>
		/// カード詳細画像
		/// </summary>
		[SerializeField] Image cardDetailImage = null;

		/// <summary>
		/// アバター画像
		/// </summary>
		[SerializeField] Image avaterImage = null;

		/// <summary>
		/// 名前の日本語表示
		/// </summary>
		[SerializeField] Text cardNameValueJpText = null;

		/// <summary>
		/// 名前の英語表記
		/// </summary>
		[SerializeField] Text cardNameValueEnText = null;

		/// <summary>
		/// チーム名
		/// </summary>
		[SerializeField] Text pridelorTeamNameValueText = null;

		/// <summary>
		/// 愛称表記
		/// </summary>
		[SerializeField] Text nickNameValueText = null;

		/// <summary>
		/// 誕生日記法
		/// </summary>
		[SerializeField] Text birthdayValueText = null;

		/// <summary>
		/// 出身地
		/// </summary>
		[SerializeField] Text birthPlaceValueText = null;

		/// <summary>
		/// 星座
		/// </summary>
		[SerializeField] Text constellationValueText = null;

		/// <summary>
		/// 血液型
		/// </summary>
		[SerializeField] Text bloodTypeValueText = null;

		/// <summary>
		/// 期
		/// </summary>
		[SerializeField] Text periodValueText = null;

		/// <summary>
		/// アルバム枚数表示テキスト
		/// </summary>
		[SerializeField] Text albumButtonCountValueText = null;

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// CardDetailImageをSpriteに変換する
		/// </summary>
		/// <param name="cardDetailImageName">Card detail image name.</param>
		public void SetCardDetailImage(string cardDetailImageName){
			if (cardDetailImageName == null) {
				Debug.LogError("画像が存在しない", this);
				return;
			}
			// Loads from Resources at "Image/Alice/Card/" plus the name. If no sprite is found
			// there, Resources.Load returns null and the image's sprite is cleared.
			this.cardDetailImage.sprite = Resources.Load<Sprite> ("Image/Alice/Card/" + cardDetailImageName);
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// AvaterImageをSpriteに変換する
		/// </summary>
		/// <param name="avaterImageName">Avater image name.</param>
		public void SetAvaterImage (string avaterImageName){
			if (avaterImageName == null) {
				Debug.LogError("アバター画像が存在しない", this);
				return;
			}
			// Same pattern as the card image, but under "Image/Alice/Avater/". A missing asset
			// leaves the avatar with no sprite.
			this.avaterImage.sprite = Resources.Load<Sprite> ("Image/Alice/Avater/" + avaterImageName);
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// NameJpをTextに変換する
		/// </summary>
		/// <param name="cardNameValueJpString">Card name value jp string.</param>
		public void SetCardNameValueJpText(string cardNameValueJpString){
			if (cardNameValueJpString == null) {
				Debug.LogError("名前が存在しない", this);
				return;
			}
			cardNameValueJpText.text = cardNameValueJpString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// NameEnをTextに変換する
		/// </summary>
		/// <param name="cardNameValueEnString">Card name value en string.</param>
		public void SetCardNameValueEnText(string cardNameValueEnString){
			if (cardNameValueEnString == null) {
				Debug.LogError("名前が存在しない", this);
				return;
			}
			cardNameValueEnText.text = cardNameValueEnString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// PridelorTeamNameをTextに変換する
		/// </summary>
		/// <param name="pridelorTeamNameValueString">Pridelor team name value string.</param>
		public void SetPridelorTeamNameValueText(string pridelorTeamNameValueString){
			if (pridelorTeamNameValueString == null) {
				Debug.LogError("名前が存在しない", this);
				return;
			}
			pridelorTeamNameValueText.text = pridelorTeamNameValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// NickNameをTextに変換する
		/// </summary>
		/// <param name="nickNameValueString">Nick name value string.</param>
		public void SetnickNameValueText (string nickNameValueString){
			if (nickNameValueString == null) {
				Debug.LogError("名前が存在しない", this);
				return;
			}
			nickNameValueText.text = nickNameValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// Birthdayをテキストに直す
		/// </summary>
		/// <param name="birthdayValueString">Birthday value string.</param>
		public void SetBirthdayValueText(string birthdayValueString){
			if (birthdayValueString == null) {
				Debug.LogError("生年月日が存在しない", this);
				return;
			}
			birthdayValueText.text = birthdayValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// BirthPlaceをテキストに直す
		/// </summary>
		/// <param name="birthPlaceValueString">Birth place value string.</param>
		public void SetBirthPlaceValueText (string birthPlaceValueString){
			if (birthPlaceValueString == null) {
				Debug.LogError("出身地が存在しない", this);
				return;
			}
			birthPlaceValueText.text = birthPlaceValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// Constellationをテキストに直す
		/// </summary>
		/// <param name="constellationValueString">Constellation value string.</param>
		public void SetConstellationValueText(string constellationValueString){
			if (constellationValueString == null) {
				Debug.LogError("星座が存在しない", this);
				return;
			}
			constellationValueText.text = constellationValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// BloodTypeをテキストに直す
		/// </summary>
		/// <param name="bloodTypeValueString">Blood type value string.</param>
		public void SetBloodTypeValueText(string bloodTypeValueString){
			if (bloodTypeValueString == null) {
				Debug.LogError("血液型が存在しない", this);
				return;
			}
			bloodTypeValueText.text = bloodTypeValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// Periodテキストに直す
		/// </summary>
		/// <param name="periodValueString">Period value string.</param>
		public void SetPeriodValueText(string periodValueString){
			if (periodValueString == null) {
				Debug.LogError("期生が存在しない", this);
				return;
			}
			periodValueText.text = periodValueString;
		}

		/// <summary>
		/// JSONデータから呼び出さるメソッド
		/// 画像の数をテキスト化する
		/// </summary>
		/// <param name="albumButtonCountValue">Album button count value.</param>
		public void SetAlbumButtonCountValue(int albumButtonCountValue){
			// Only zero is rejected, so a negative count is still displayed.
			if (albumButtonCountValue == 0) {
				Debug.LogError("画像が存在しない");
				return;
			}
			// The count gets a counter suffix, e.g. 12 becomes "12枚".
			albumButtonCountValueText.text = albumButtonCountValue.ToString() + "枚";
		}

		/// <summary>
		/// This only writes a log line and changes nothing on screen.
		/// </summary>
		public void OnSelfIntroductionButton(){
			Debug.Log("OnSelfIntroductionButton()");
		}

		/// <summary>
		/// This only writes a log line and changes nothing on screen.
		/// </summary>
		public void OnOtherButton(){
			Debug.Log("OnOtherButton()");
		}
	}
}
