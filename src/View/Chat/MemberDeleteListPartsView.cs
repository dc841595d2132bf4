/*
 * Builds one row in the group member list from a ChatUserInfo: name, level, a relative last-login
 * time and a character image. The remove button is shown only when Init receives isMaster as true.
 * Pressing it hands the row's user id to the owning GroupMemberListPopupView, which does the
 * removal.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries.Chat;

namespace Alice.View.Chat
{
    /// <summary>
    /// グループ情報のプレイヤー編集画面で表示する「メンバー除外の一覧パーツクラス」です。
    /// </summary>
    public class MemberDeleteListPartsView : MonoBehaviour
    {
        /// <summary>
        /// キャラクターパーツのViewクラスです。
        /// </summary>
        [SerializeField]
        private ChatCharacterParts characterParts;

        /// <summary>
        /// 名前を表示するテキストです。
        /// </summary>
        [SerializeField]
        private Text userNameText;

        /// <summary>
        /// レベルを表示するテキストです。
        /// </summary>
        [SerializeField]
        private Text userLevelValueText;

        /// <summary>
        /// 最終ログイン日時を表示するテキストです。
        /// </summary>
        [SerializeField]
        private Text lastLoginValueText;

        /// <summary>
        /// メンバー除外ボタンのGameObjectです。
        /// </summary>
        [SerializeField]
        private GameObject deleteMemberButtonObj;

        /// <summary>
        /// 表示するプレイヤーのIDを保持します。
        /// </summary>
        private int userId;

        /// <summary>
        /// 表示するユーザー情報を持つグループ情報のプレイヤー編集のViewクラスです。
        /// </summary>
        private GroupMemberListPopupView groupMemberSetting;

        /// <summary>
        /// プレイヤーのリストを初期化します。
        /// </summary>
        /// <param name="userInfo">表示するユーザ情報。最終ログインデータやレベルがある。</param>
        /// <param name="groupMemberSetting">表示するユーザー情報を持つグループ情報のプレイヤー編集Viewクラス</param>
        /// <param name="isMaster">メンバー除外ボタンを表示するかどうかを表すフラグです。trueの時だけ表示します</param>
        /// <param name="setImage">イメージセットデリゲート</param>
        public void Init(ChatUserInfo userInfo, GroupMemberListPopupView groupMemberSetting, bool isMaster, System.Action<System.Action<Sprite>> setImage)
        {
            // Kept so DeleteMember can pass this row's id back to the popup.
            this.groupMemberSetting = groupMemberSetting;
            userId = userInfo.userId;

            // Shows the remove button when isMaster is true and hides it otherwise, because
            // SetActive receives the flag directly.
            deleteMemberButtonObj.SetActive(isMaster);

            SetUserName(userInfo.name);
            SetUserLevel(userInfo.level);
            SetLastLogin(userInfo.lastAccessTime);
            // The character model uses the gvgCharacterMstId field with level 0, rather than a
            // level taken from the user info.
            var characterModel = Aries.Common.AriesSingleton<Model.Character.CharacterModelFactory>.Instance.CreateByData(userInfo.userId, userInfo.gvgCharacterMstId, 0);
            characterParts.InitializeForList(characterModel, userInfo.userId);
        }

        /// <summary>
        /// ユーザーの名前をセットします。
        /// </summary>
        /// <param name="nameValueString">表示する名前</param>
        private void SetUserName(string nameValueString)
        {
            userNameText.text = nameValueString;
        }


        /// <summary>
        /// ユーザーのレベルをセットします。
        /// </summary>
        /// <param name="userLevelValue">表示するレベル</param>
        private void SetUserLevel(int userLevelValue)
        {
            userLevelValueText.text = userLevelValue.ToString();
        }


        /// <summary>
        /// ユーザーの最終ログインをセットします。
        /// </summary>
        /// <param name="lastLoginValue">表示するユーザーの最終ログイン時間データ</param>
        private void SetLastLogin(System.DateTime lastLoginValue)
        {
            // Relative time is measured from server time, so device clock settings do not change
            // the label.
            System.DateTime sheduledDeliverTimeValue = Aries.Http.Util.ServerTime.Now;
            // Whole days come first; for example, a gap of 2 days 3 hours shows "2日前".
            int days = (sheduledDeliverTimeValue - lastLoginValue).Days;
            if (days > 0)
            {
                lastLoginValueText.text = days + "日前";
            }
            else
            {
                // With days not positive, the 0–23 Hours component equals the total hours; for
                // example, 5 h 10 min shows "5小時前".
                int hours = (sheduledDeliverTimeValue - lastLoginValue).Hours;
                if (hours > 0)
                {
                    lastLoginValueText.text = hours + "小時前";
                }
                else
                {
                    // For example, 8 min 20 s shows "8分鐘前".
                    int minutes = (sheduledDeliverTimeValue - lastLoginValue).Minutes;
                    if (minutes > 0)
                    {
                        lastLoginValueText.text = minutes + "分鐘前";
                    }
                    else
                    {
                        // For a gap under a minute, such as 30 s, the label reads "30秒前".
                        int seconds = (sheduledDeliverTimeValue - lastLoginValue).Seconds;
                        lastLoginValueText.text = seconds + "秒前";
                    }
                }
            }
        }

        /// <summary>
        /// メンバー除名時の処理です。
        /// </summary>
        public void DeleteMember()
        {
            // This row changes nothing itself; the popup receives the id and performs the removal.
            groupMemberSetting.DeleteMember(userId);
        }

        /// <summary>
        /// プロフィール画面へ遷移する時の処理です。
        /// </summary>
        public void TransitionTargetProfileScene()
        {

        }
    }
}
