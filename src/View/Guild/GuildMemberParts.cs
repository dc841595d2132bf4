/*
 * Shows one row of the guild member list: a settings icon, two sprites and a role icon loaded from
 * Resources by name, name plus level, role, power and login-days texts, and a pair of mutually
 * exclusive action buttons. Each public setter sets isValueSet, which Start checks to decide
 * whether to fill the row with built-in default values. Because Unity runs Start later than a
 * caller that sets values right after Instantiate, those values survive; a row left untouched gets
 * the defaults.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.Util;


namespace Alice.View.Guild
{
    /// <summary>
    /// ギルドメンバーパーツ
    /// </summary>
    /// <remarks>
    /// メンバーリストのパーツです。
    /// 本クラスでは表示内容かボタンの切り替えのみを行う。
    /// 表示内容一覧
    /// ・役割設定（アイコン設定）
    /// ・最近見たストーリー（お気に入りカード）
    /// ・進行中の勧誘方法（アイコン）
    /// ・ユニット名LV（名前）
    /// ・メンバー役職
    /// ・パワー値
    /// ・ログイン日数
    /// </remarks>
    public class GuildMemberParts : MonoBehaviour
    {
        /// <summary>メンバー設定アイコン</summary>
        [SerializeField]
        GameObject settingIcon;

        /// <summary>最近見たストーリーカードの表示画像</summary>
        [SerializeField]
        Image favoritePridelorMemberCardImage;

        /// <summary>進行中の勧誘方法のアイコン画像</summary>
        [SerializeField]
        Image joinUserActionTypeIconImage;

        /// <summary> ユーザー名＋レベルテキスト表示</summary>
        [SerializeField]
        Text joinUserNameValueText;

        /// <summary>
        /// メンバー役職（アイコン）
        /// </summary>
        [SerializeField]
        Image joinUserRoleTypeIconImage;

        /// <summary>
        /// メンバー役職（テキスト）
        /// </summary>
        [SerializeField]
        Text joinUserRoleValueText;

        /// <summary>
        /// ユーザーパワー
        /// </summary>
        [SerializeField]
        Text joinUserPowerValueText;

        /// <summary>
        /// ログイン日時
        /// ○日前
        /// </summary>
        [SerializeField]
        Text joinUserLoginDaysValueText;

        /// <summary>剔除按鈕：顯示</summary>
        [SerializeField]
        GameObject releaseButton;

        /// <summary>任命ボタン：顯示</summary>
        [SerializeField]
        GameObject appointmentButton;

        /// <summary>Start より前に表示内容がセットされたか</summary>
        bool isValueSet;

        /// <summary>
        /// 初期化
        /// </summary>
        void Start()
        {
            // 既にセット済みの場合は初期表示で上書きしない
            if (this.isValueSet)
            {
                // Any setter call before this point, even one rejected for a null argument, sets
                // the flag and skips all defaults.
                return;
            }
            //初期化
            SetRoleSettingIcon(true);
            // The defaults name image assets under the same Resources folders the setters use, and
            // literal texts for name, level, role, power and login days.
            SetFavoritePridelorMemberCardImage("BaseCardImage");
            SetJoinUserActionTypeIconImage("ItemImage001");
            SetJoinUserNameValueText("無意義字串", "無意義字串");
            SetJoinUserRoleTypeIconImage("ItemImage001");
            SetJoinUserRoleValueText("無意義字串");
            SetJoinUserPowerValueText("無意義字串");
            SetJoinUserLoginDaysValueText("無意義字串");
            SetRoleTypeSetButton(true);
        }

        /// <summary>
        /// 役割設定
        /// </summary>
        /// <param name="isSetting"></param>
        public void SetRoleSettingIcon(bool isSetting)
        {
            // Set before the work in every setter, so Start never overwrites a caller's values.
            this.isValueSet = true;
            //trueの場合は表示、falseの場合は非表示
            this.settingIcon.SetActive(isSetting);
        }

        /// <summary>
        /// お気に入りカードの画像をセットします。
        /// </summary>
        /// <param name="favoritePridelorMemberCardImageName">お気に入りカード画像</param>
        public void SetFavoritePridelorMemberCardImage(string favoritePridelorMemberCardImageName)
        {
            // The flag is set ahead of the null check, so a rejected call still blocks the
            // defaults while the image keeps its old sprite.
            this.isValueSet = true;
            // 値が存在するか判定
            if (favoritePridelorMemberCardImageName == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Loads from a Resources path built from the name; a name with no matching sprite
            // makes Resources.Load return null, which clears the image.
            this.favoritePridelorMemberCardImage.sprite = Resources.Load<Sprite>("Image/Alice/Card/" + favoritePridelorMemberCardImageName);
        }

        /// <summary>
        /// ユーザーの行動種別の画像をセットします。
        /// </summary>
        /// <param name="joinUserActionTypeIconImageName">ユーザーの行動種別画像</param>
        public void SetJoinUserActionTypeIconImage(string joinUserActionTypeIconImageName)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserActionTypeIconImageName == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Action-type icons come from the Item folder, not the Card folder used for the
            // favorite card.
            this.joinUserActionTypeIconImage.sprite = Resources.Load<Sprite>("Image/Alice/Item/" + joinUserActionTypeIconImageName);
        }

        /// <summary>
        /// ユーザーの名前のテキストをセットします。
        /// </summary>
        /// <param name="joinUserNameValueString">ユーザ名テキスト</param>
        /// <param name="joinUserLevelValueString">ユーザレベルテキスト</param>
        public void SetJoinUserNameValueText(string joinUserNameValueString, string joinUserLevelValueString)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserNameValueString == null || joinUserLevelValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Joins the two strings, so name A and level 12 display as A Lv.12; a null in either
            // rejects both and keeps the old text.
            this.joinUserNameValueText.text = joinUserNameValueString + " Lv." + joinUserLevelValueString;
        }

        /// <summary>
        /// ユーザーのの役職をセットします。
        /// </summary>
        /// <param name="joinUserRoleTypeIconImageNameString"></param>
        public void SetJoinUserRoleTypeIconImage(string joinUserRoleTypeIconImageNameString)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserRoleTypeIconImageNameString == null)
            {
                Debug.LogError("画像が存在しない", this);
                return;
            }
            // Shares the Item folder with the action-type icon, so both name spaces must not
            // collide.
            this.joinUserRoleTypeIconImage.sprite = Resources.Load<Sprite>("Image/Alice/Item/" + joinUserRoleTypeIconImageNameString);
        }

        /// <summary>
        /// ユーザーの役職をセットします。
        /// </summary>
        /// <param name="joinUserRoleValueString">ユーザーの役職</param>
        public void SetJoinUserRoleValueText(string joinUserRoleValueString)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserRoleValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Only null is rejected; an empty role string clears the label.
            this.joinUserRoleValueText.text = joinUserRoleValueString;
        }

        /// <summary>
        /// ユーザーのパワーテキストをセットします。
        /// </summary>
        /// <param name="joinUserPowerValueString">ユーザーのパワーテキスト</param>
        public void SetJoinUserPowerValueText(string joinUserPowerValueString)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserPowerValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            this.joinUserPowerValueText.text = joinUserPowerValueString;
        }

        /// <summary>
        /// ログイン日数のテキストをセットします。
        /// </summary>
        /// <param name="joinUserLoginDaysValueString"></param>
        public void SetJoinUserLoginDaysValueText(string joinUserLoginDaysValueString)
        {
            this.isValueSet = true;
            // 値が存在するか判定
            if (joinUserLoginDaysValueString == null)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            // Appends the suffix to the given text, so 3 displays as 3日前; the caller supplies the
            // number already formatted.
            this.joinUserLoginDaysValueText.text = joinUserLoginDaysValueString + "日前";
        }

        /// <summary>
        /// 役割設定ボタンの表示・非表示
        /// </summary>
        /// <param name="isSetting"></param>
        public void SetRoleTypeSetButton(bool isSetting)
        {
            // True shows the release button and hides the appointment button, false the reverse,
            // so exactly one of them is visible.
            this.isValueSet = true;
            //trueの場合は表示、falseの場合は非表示
            this.releaseButton.SetActive(isSetting);
            this.appointmentButton.SetActive(!isSetting);
        }
    }
}
