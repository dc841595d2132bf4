/*
 * Displays one user row in a guild list, with two layouts and three button groups. Start fills
 * every text and image with fixed values, shows button group 1 and applies the first layout.
 * OnChangeUserStatus alternates on each call between an applicant layout (card image, join rate,
 * power, role) and a member layout (avatar, guild name, favourite member, login). Each public
 * setter rejects null by logging an error with this component as context and keeping the earlier
 * value; the image setters load sprites from Resources by folder and name.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildJoinRequestUserParts : MonoBehaviour
    {
        [SerializeField]
        private GameObject gvgJoinParts;

        [SerializeField]
        private GameObject gvgPowerParts;

        [SerializeField]
        private GameObject gvgActionParts;

        [SerializeField]
        private GameObject affiliationGuildNameParts;

        [SerializeField]
        private GameObject favoritePridelorMember1Parts;

        [SerializeField]
        private GameObject userLoginParts;

        [SerializeField]
        private Text gvgJoinValueText;

        [SerializeField]
        private Text gvgPowerValueText;

        [SerializeField]
        private Text gvgActionValueText;

        [SerializeField]
        private Text affiliationGuildNameValueText;

        [SerializeField]
        private Text favoritePridelorMember1ValueText;

        [SerializeField]
        private Text userLoginValueText;

        [SerializeField]
        private Image userIconImage;

        [SerializeField]
        private Text userNameValueText;

        [SerializeField]
        private GameObject favoritePridelorMemberCardImage;

        [SerializeField]
        private GameObject favoritePridelorMemberAvaterImage;

        [SerializeField]
        private GameObject userDeletedButton001;

        [SerializeField]
        private GameObject userJoinButton;

        [SerializeField]
        private GameObject userInvitationButton;

        [SerializeField]
        private GameObject userDeletedButton002;

        /// <summary>
        /// Tells OnChangeUserStatus which layout to show next. Starting at true, the call in Start
        /// shows the applicant layout and flips it to false, so the next call shows the member
        /// layout, and so on alternately.
        /// </summary>
        private bool isStatus = true;

        private void Start()
        {
            // UIの色・文言・画像をダミーデータで入れておく
            OnChangeUserStatus();
            OnChangeButtonGroupParts(1);
            SetUserIconImage("ItemImage001");
            SetUserNameValueText("無意義字串", "00");
            SetFavoritePridelorMemberCardImage("BaseCardImage");
            SetFavoritePridelorMemberAvaterImage("AvaterSampleImage");
            SetAffiliationGuildNameValueText("無意義字串");
            SetFavoritePridelorMember1ValueText("無意義字串");
            SetUserLoginValueText("無意義字串");
            SetGvgJoinValueText("無意義字串");
            SetGvgPowerValueText("無意義字串");
            SetGvgActionValueText("無意義字串");
        }

        /// <summary>
        /// ボタングループ変更
        /// </summary>
        public void OnChangeButtonGroupParts(int buttonGroupNum)
        {
            // Group 1 shows the first delete button and the join button, group 2 the invitation
            // button and group 3 the second delete button; any other number hides all four.
            userDeletedButton001.SetActive(buttonGroupNum == 1);
            userJoinButton.SetActive(buttonGroupNum == 1);
            userInvitationButton.SetActive(buttonGroupNum == 2);
            userDeletedButton002.SetActive(buttonGroupNum == 3);
        }

        /// <summary>
        /// ユーザー状態変更
        /// </summary>
        public void OnChangeUserStatus()
        {
            // 応募中（ギルド応募_ギルド加入済み非表示中（表示中の場合は表示する））
            favoritePridelorMemberCardImage.SetActive(isStatus);
            gvgJoinParts.SetActive(isStatus);
            gvgPowerParts.SetActive(isStatus);
            gvgActionParts.SetActive(isStatus);

            // ギルド加入済み
            favoritePridelorMemberAvaterImage.SetActive(!isStatus);
            // These parts take the opposite value of the block above, so only one layout is active
            // at a time.
            affiliationGuildNameParts.SetActive(!isStatus);
            favoritePridelorMember1Parts.SetActive(!isStatus);
            userLoginParts.SetActive(!isStatus);

            // 次のタップ用初期化
            isStatus = !isStatus;
        }

        /// <summary>
        /// ユーザープロフィールアイコン
        /// </summary>
        public void SetUserIconImage(string userIconImageName)
        {
            // 値のチェック
            if (userIconImageName == null)
            {
                // Only null is rejected; an empty or unknown name still reaches Resources.Load,
                // which returns null when no sprite exists at the path, leaving the icon with no
                // sprite. Names are looked up under Image/Alice/Item/.
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // ResourcesからSpriteを読み込む。
            userIconImage.sprite = Resources.Load<Sprite>("Image/Alice/Item/" + userIconImageName);
        }

        /// <summary>
        /// ユーザー名＋Lv. ＋ Lvの値テキスト
        /// </summary>
        public void SetUserNameValueText(string userNameValueString, string userLevelValueString)
        {
            // 値のチェック
            if (userNameValueString == null || userLevelValueString == null)
            {
                // Both parts must be non-null, or nothing is written; a name "Name" and level "12"
                // give "Name LV.12".
                Debug.LogError("値が存在しない", this);
                return;
            }
            userNameValueText.text = userNameValueString + " LV." + userLevelValueString;
        }

        /// <summary>
        /// お気に入りのメンバー 1次絵カード
        /// </summary>
        public void SetFavoritePridelorMemberCardImage(string favoritePridelorMemberCardImageName)
        {
            // 値のチェック
            if (favoritePridelorMemberCardImageName == null)
            {
                // Card sprites come from Image/Alice/Card/ and are set on the Image component of
                // the card object, which must have one.
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // ResourcesからSpriteを読み込む。
            favoritePridelorMemberCardImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/Alice/Card/" + favoritePridelorMemberCardImageName);
        }

        /// <summary>
        /// お気に入りのメンバー 立ち絵
        /// </summary>
        public void SetFavoritePridelorMemberAvaterImage(string favoritePridelorMemberAvaterImageName)
        {
            // 値のチェック
            if (favoritePridelorMemberAvaterImageName == null)
            {
                // Avatar sprites come from Image/Alice/Avater/ and are set the same way on the
                // avatar object.
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // ResourcesからSpriteを読み込む。
            favoritePridelorMemberAvaterImage.GetComponent<Image>().sprite = Resources.Load<Sprite>("Image/Alice/Avater/" + favoritePridelorMemberAvaterImageName);
        }

        /// <summary>
        /// ギルド加入済み の値テキスト
        /// </summary>
        public void SetAffiliationGuildNameValueText(string affiliationGuildNameValueString)
        {
            // 値のチェック
            if (affiliationGuildNameValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Only null is rejected; an empty string passes and clears the shown text. The text
            // setters below follow the same rule.
            affiliationGuildNameValueText.text = affiliationGuildNameValueString;
        }

        /// <summary>
        /// お気に入りのメンバー1 の値テキスト
        /// </summary>
        public void SetFavoritePridelorMember1ValueText(string favoritePridelorMember1ValueString)
        {
            // 値のチェック
            if (favoritePridelorMember1ValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            favoritePridelorMember1ValueText.text = favoritePridelorMember1ValueString;
        }

        /// <summary>
        /// ログイン
        /// </summary>
        public void SetUserLoginValueText(string userLoginValueString)
        {
            // 値のチェック
            if (userLoginValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            userLoginValueText.text = userLoginValueString;
        }

        /// <summary>
        /// GVG参加率の値テキスト
        /// </summary>
        public void SetGvgJoinValueText(string gvgJoinValueString)
        {
            // 値のチェック
            if (gvgJoinValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgJoinValueText.text = gvgJoinValueString;
        }

        /// <summary>
        /// 累計戦力値の値テキスト
        /// </summary>
        public void SetGvgPowerValueText(string gvgPowerValueString)
        {
            // 値のチェック
            if (gvgPowerValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Power is taken as an already formatted string, so any digit grouping must be done by
            // the caller.
            gvgPowerValueText.text = gvgPowerValueString;
        }

        /// <summary>
        /// 役割の値テキスト
        /// </summary>
        public void SetGvgActionValueText(string gvgActionValueString)
        {
            // 値のチェック
            if (gvgActionValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            gvgActionValueText.text = gvgActionValueString;
        }
    }
}
