/*
 * Builds one row in the member-add list from a RelationShipModel: name, level, a relative
 * last-login time and a character image. Selecting or deselecting the row adds its user id to, or
 * removes it from, the GroupChatSettingPopupView passed to Init. The checkmark follows that
 * result. The add button's interactable state is set from outside.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.RelationShip;

namespace Alice.View.Chat
{
    /// <summary>
    /// グループ情報のプレイヤー編集画面で表示する「メンバー追加の一覧パーツクラス」です。
    /// </summary>
    public class MemberAddListPartsView : MonoBehaviour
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
        /// メンバー追加ボタンです。
        /// </summary>
        [SerializeField]
        Button addButton;

        /// <summary>
        /// 追加するメンバーに選択されているかどうかを表します
        /// </summary>
        [SerializeField]
        Button addDoneButton;

        /// <summary>
        /// 表示するプレイヤーのIDを保持します。
        /// </summary>
        int userId;

        /// <summary>
        /// 選択中のプレイヤーIDを追加・除外する対象となるPopupです。
        /// </summary>
        GroupChatSettingPopupView groupChatSetting;

        /// <summary>
        /// ユーザー名を返します。
        /// </summary>
        /// <value>名前</value>
        public string Name
        {
            // Returns the displayed label text, so it holds whatever SetUserName last wrote.
            get
            {
                return userNameText.text;
            }
        }

        /// <summary>
        /// プレイヤーのリストを初期化します。
        /// </summary>
        /// <param name="relationShipModel">リレーションシップモデル</param>
        /// <param name="groupChatSetting">グループチャットセッティングポップアップ</param>
        /// <param name="setImage">イメージセットデリゲート</param>
        public void Init(RelationShipModel relationShipModel, GroupChatSettingPopupView groupChatSetting, System.Action<System.Action<Sprite>> setImage)
        {
            // Kept so SelectMember and DeselectMember can register and unregister this row's user
            // id.
            this.groupChatSetting = groupChatSetting;
            userId = relationShipModel.UserId;
            SetUserName(relationShipModel.Name);
            SetUserLevel(relationShipModel.Level);
            SetLastLogin(relationShipModel.LastAccessTime);
            // The character model is built from the user id, character master id and character
            // level through the shared factory singleton, then passed to the list-style character
            // parts.
            var characterModel = Aries.Common.AriesSingleton<Model.Character.CharacterModelFactory>.Instance.CreateByData(relationShipModel.UserId, relationShipModel.CharacterMstId, relationShipModel.CharacterLevel);
            characterParts.InitializeForList(characterModel, relationShipModel.UserId);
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
            // Server time is the reference point, so the device clock does not affect the label.
            System.DateTime sheduledDeliverTimeValue = Aries.Http.Util.ServerTime.Now;
            // TimeSpan.Days counts whole days; for example, a gap of 1 day 5 hours shows "1日前".
            int days = (sheduledDeliverTimeValue - lastLoginValue).Days;
            if (days > 0)
            {
                lastLoginValueText.text = days + "日前";
            }
            else
            {
                // Hours is the 0–23 component, which equals the total hours here because days was
                // not positive; for example, 3 h 20 min shows "3小時前".
                int hours = (sheduledDeliverTimeValue - lastLoginValue).Hours;
                if (hours > 0)
                {
                    lastLoginValueText.text = hours + "小時前";
                }
                else
                {
                    // Reached only when the hour component is not positive; for example, 12 min 30
                    // s shows "12分鐘前".
                    int minutes = (sheduledDeliverTimeValue - lastLoginValue).Minutes;
                    if (minutes > 0)
                    {
                        lastLoginValueText.text = minutes + "分鐘前";
                    }
                    else
                    {
                        // For a gap under a minute, such as 45 s, the label reads "45秒前".
                        int seconds = (sheduledDeliverTimeValue - lastLoginValue).Seconds;
                        lastLoginValueText.text = seconds + "秒前";
                    }
                }
            }
        }

        /// <summary>
        /// メンバー選択時の処理です。
        /// </summary>
        public void SelectMember()
        {
            // The checkmark appears only when SetUserId returns true; otherwise the row stays
            // unselected.
            if (groupChatSetting.SetUserId(userId))
            {
                addDoneButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 選択済みのチェックマークを表示します。
        /// </summary>
        public void SetSelected()
        {
            // Shows the checkmark without calling SetUserId, so the popup's selection is left
            // unchanged.
            addDoneButton.gameObject.SetActive(true);
        }


        /// <summary>
        /// メンバー選択解除されたときの処理です。
        /// </summary>
        public void DeselectMember()
        {
            // The checkmark is hidden before the id is released from the popup's selection.
            addDoneButton.gameObject.SetActive(false);
            groupChatSetting.ResetUserId(userId);
        }

        /// <summary>
        /// メンバー追加ボタンを無効化します。
        /// </summary>
        public void DisableAddMember()
        {
            // Changes only the add button; the checkmark's visibility is left unchanged.
            addButton.interactable = false;
        }

        /// <summary>
        /// メンバー追加ボタンを有効化します。
        /// </summary>
        public void EnableAddMember()
        {
            addButton.interactable = true;
        }

        /// <summary>
        /// プロフィール画面へ遷移する時の処理です。
        /// </summary>
        public void TransitionTargetProfileScene()
        {

        }

        /// <summary>
        ///　このパーツに登録されているプレイヤーIDを返します。
        /// </summary>
        public int GetUserId()
        {
            return userId;
        }
    }
}
