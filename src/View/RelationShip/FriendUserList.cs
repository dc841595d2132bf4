/*
 * Displays one user row of a relationship list. SetData stores the user's model and hands this row
 * to the four confirm buttons, which pass it on to their handlers when pressed. SetUI, which must
 * come after SetData, builds the character part, then picks an icon from the relationship status.
 * It also picks a single action button from the list type combined with the status, and fills the
 * name, rank and stat texts. Icon and button choices become indices that activate exactly one
 * object in each serialized array. A second status panel can be swapped in with SwitchStatusView.
 */
using UnityEngine;
using UnityEngine.UI;
using QuaviNex;
using DG.Tweening;
using Aries.Common;
using Alice.Controller.RelationShip;
using Alice.Model.RelationShip;
using RenvaNix.Core.Local;
using Alice.Model.Character;
using Alice.View.Deck;

namespace Alice.View.RelationShip
{
	public class FriendUserList : MonoBehaviour
	{
        /// <summary>
        /// Declaration order is the index into friendUserButtonList: Regist 0, Release 1,
        /// BlockListRelase 2, Delete 3. Reordering these values changes which button is shown.
        /// </summary>
        public enum RelationShipButtonEnum
        {
            // 登録
            RegistButton,
            // 登録解除
            ReleaseButton,
            // ブロックリストの解除
            BlockListRelaseButton,
            // 削除
            DeleteButton,
        }

        /// <summary>
        /// Values index friendIconImageList: Friend 0, Follow 1, None 2, Followed 3. NoneIcon
        /// activates whatever sits at index 2, and shows nothing if the array has fewer than three
        /// elements.
        /// </summary>
        public enum RelationShipIconEnum
        {
            // フレンド
            FriendIcon,
            // フォロー（フォロー側アイコン）
            FollowIcon,
            // なし
            NoneIcon,
            // フォロワー（フォローされ側アイコン）
            FollowedIcon,
        }

        /// <summary>
        /// Shows the user's character. It is left untouched when the model has no positive
        /// character master ID.
        /// </summary>
        [SerializeField]
        private JobParts characterParts = null;
        [SerializeField]
        private GameObject statusView = null;
        /// <summary>
        /// Swapped against statusView by SwitchStatusView.
        /// </summary>
        [SerializeField]
        private GameObject statusDetailView = null;
        [SerializeField]
        private Text friendUserNameValueText = null;
        [SerializeField]
        private Text friendUserRankValueText = null;
        /// <summary>
        /// One object per RelationShipIconEnum value, in enum order.
        /// </summary>
        [SerializeField]
        private GameObject[] friendIconImageList = null;
        /// <summary>
        /// One object per RelationShipButtonEnum value, in enum order.
        /// </summary>
        [SerializeField]
        private GameObject[] friendUserButtonList = null;
        [SerializeField]
        private Text totalPowerValueText = null;
        [SerializeField]
        private Text loginValueText = null;
        [SerializeField]
        private Text attackValueText = null;
        [SerializeField]
        private Text defenceValueText = null;
        [SerializeField]
        private Text magicAttackValueText = null;
        [SerializeField]
        private Text magicDefenceValueText = null;
        /// <summary>
        /// The four confirm buttons receive this row in SetData, so each press carries this row's
        /// model to its handler.
        /// </summary>
        [SerializeField]
        private RelationShipRegistConfirmPopupButton registConfirmButton = null;
        [SerializeField]
        private RelationShipReleaseConfirmPopupButton releaseConfirmButton = null;
        [SerializeField]
        private BlockReleaseConfirmPopupButton blockReleaseConfirmButton = null;
        [SerializeField]
        private RelationShipDeleteConfirmPopupButton deleteConfirmButton = null;

        /// <summary>
        /// Null until SetData runs. SetUI dereferences it, so calling SetUI first throws.
        /// </summary>
        private RelationShipModel relationshipModel = null;

        /// <summary>
        /// 各ボタンへデータを渡す
        /// </summary>
        /// <param name="relationshipModel"></param>
        public void SetData(RelationShipModel relationshipModel)
        {
            this.relationshipModel = relationshipModel;
            // After this, every confirm button refers to this row, whichever one ends up active.
            registConfirmButton.SetData(this);
            releaseConfirmButton.SetData(this);
            blockReleaseConfirmButton.SetData(this);
            deleteConfirmButton.SetData(this);
        }

        /// <summary>
        /// UI更新
        /// </summary>
        /// <param name="buttonType"></param>
        public void SetUI(RelationShipListButtonType buttonType)
        {
            // Runs before the texts are filled. For an invalid character ID it only logs, and the
            // rest of the row still updates.
            SetJobParts(relationshipModel);// ジョブ
            // These initial values are overwritten on the next lines; they only give the locals a
            // starting value.
            RelationShipIconEnum relationShipIconEnum = RelationShipIconEnum.NoneIcon;
            RelationShipButtonEnum relationshipButtonEnum = RelationShipButtonEnum.RegistButton;
            // フレンド申請状態
            relationShipIconEnum = SetRelationshipIcon(this.relationshipModel.Relationship);
            // 画面のボタンタイプ、friendListのフレンド申請状態で切り替える
            relationshipButtonEnum = SetRelationshipButton(buttonType, this.relationshipModel.Relationship);
            // The enum results are passed as ints because SetFriendUserListView uses them as array
            // indices.
            SetFriendUserListView(
                this.relationshipModel.Name,
                this.relationshipModel.Level,
                (int)relationShipIconEnum,
                (int)relationshipButtonEnum
            );
            // Fills the detail panel too, so its values are ready when SwitchStatusView reveals
            // it.
            SetFriendUserStatusView(
                this.relationshipModel.TotalPower,
                this.relationshipModel.RecentLoginTime,
                this.relationshipModel.AttackTotalAttack,
                this.relationshipModel.AttackTotalDefence,
                this.relationshipModel.MagicTotalAttack,
                this.relationshipModel.MagicTotalDefence
            );
        }

        /// <summary>
        /// パーツ表示の切り替え
        /// </summary>
        /// <param name="relationshipModel"></param>
        private void SetJobParts(RelationShipModel relationshipModel)
        {
            // キャラクターデータ生成
            if (relationshipModel.CharacterMstId > 0)
            {
                // Builds the character model from the user ID, character master ID and character
                // level on the relationship model.
                CharacterModel characterData = AriesSingleton<CharacterModelFactory>.Instance.CreateByData(
                    relationshipModel.UserId,  // userId
                    relationshipModel.CharacterMstId, // characterMstId
                    relationshipModel.CharacterLevel   // level
                );

                characterParts.InitializeForList(characterData, true);
            }
            else
            {
                // A character master ID of zero or less skips character creation. characterParts
                // keeps whatever it showed before.
                Debug.LogError(relationshipModel.UserId.ToString() + "さんのCharacterMstId <= 0ですけど、大丈夫です？");
            }
        }

        /// <summary>
        /// フレンド申請状態（Statusタグ）からアイコンを切り替える
        /// </summary>
        /// <param name="relationshipStatusEnum"></param>
        private RelationShipIconEnum SetRelationshipIcon(RelationShipStatusEnum relationshipStatusEnum)
        {
            // Any status not listed below leaves NoneIcon. Block and None also map to NoneIcon
            // explicitly.
            RelationShipIconEnum relationShipIconEnum = RelationShipIconEnum.NoneIcon;
            switch (relationshipStatusEnum)
            {
                case RelationShipStatusEnum.Follow:
                    // フレンド申請状態：フォロー
                    relationShipIconEnum = RelationShipIconEnum.FollowIcon;
                    break;
                case RelationShipStatusEnum.Followed:
                    // フレンド申請状態：フォロワー
                    relationShipIconEnum = RelationShipIconEnum.FollowedIcon;
                    break;
                case RelationShipStatusEnum.Friend:
                    // フレンド申請状態：フレンド
                    relationShipIconEnum = RelationShipIconEnum.FriendIcon;
                    break;
                case RelationShipStatusEnum.Block:
                    // フレンド申請状態：ブロック
                    relationShipIconEnum = RelationShipIconEnum.NoneIcon;
                    break;
                case RelationShipStatusEnum.None:
                    // フレンド申請状態：なし
                    relationShipIconEnum = RelationShipIconEnum.NoneIcon;
                    break;
            }
            return relationShipIconEnum;
        }

        /// <summary>
        /// フレンド申請状態（Statusタグ）からボタンを切り替える
        /// </summary>
        /// <param name="buttonType"></param>
        /// <param name="relationshipStatusEnum"></param>
        private RelationShipButtonEnum SetRelationshipButton(RelationShipListButtonType buttonType, RelationShipStatusEnum relationshipStatusEnum)
        {
            // Starts at Regist. Search and recommend lists keep it unless the user is already
            // followed, and list types with no case keep it as well.
            RelationShipButtonEnum relationshipButtonEnum = RelationShipButtonEnum.RegistButton;
            switch (buttonType)
            {
                // 検索
                case RelationShipListButtonType.FriendPassInputButton:
                case RelationShipListButtonType.PlayerIdInputButton:
                case RelationShipListButtonType.RecommendListButton:
                    // もし、このユーザーをフォローしていた場合は登録解除ボタン
                    if (relationshipStatusEnum == RelationShipStatusEnum.Follow)
                    {
                        relationshipButtonEnum = RelationShipButtonEnum.ReleaseButton;
                    }
                    break;
                // フォロワー
                case RelationShipListButtonType.FollowedListButton:
                    // もし、このユーザーをフォローしていても登録ボタン（リストの更新まで行うぽ）
                    relationshipButtonEnum = RelationShipButtonEnum.RegistButton;
                    break;
                // フォロー
                case RelationShipListButtonType.FollowListButton:
                    // フォローリストにいたら登録解除ボタン
                    relationshipButtonEnum = RelationShipButtonEnum.ReleaseButton;
                    break;
                // フォロワー削除
                case RelationShipListButtonType.FollowedListDeleteButton:
                    // フォロワー削除リストだったら削除ボタン
                    relationshipButtonEnum = RelationShipButtonEnum.DeleteButton;
                    break;
                // ブロック
                case RelationShipListButtonType.BlockListButton:
                    relationshipButtonEnum = RelationShipButtonEnum.BlockListRelaseButton;
                    break;
            }

            // フレンド申請状態：フレンド
            if (relationshipStatusEnum == RelationShipStatusEnum.Friend)
            {
                // Applied after the switch, so it wins for every list type. For example,
                // FollowedListDeleteButton with status Friend first picks Delete (3), then ends on
                // Release (1), and only friendUserButtonList[1] is activated.
                relationshipButtonEnum = RelationShipButtonEnum.ReleaseButton;
            }
            return relationshipButtonEnum;
        }

        /// <summary>
        /// 表示を変更
        /// </summary>
        /// <param name="friendUserNameValueString"></param>
        /// <param name="friendUserRankValueNum"></param>
        /// <param name="friendIconImageNum"></param>
        /// <param name="friendUserButtonNum"></param>
        public void SetFriendUserListView(string friendUserNameValueString, int friendUserRankValueNum, int friendIconImageNum, int friendUserButtonNum)
        {
            // A level of zero or less, or a negative index, logs and returns before any text or
            // object changes. The row then keeps its previous name, rank, icon and buttons.
            if (friendUserRankValueNum <= 0 || friendIconImageNum < 0 || friendUserButtonNum < 0)
            {
                Debug.LogError("値が存在しない", this);
                return;
            }
            friendUserNameValueText.text = friendUserNameValueString;
            // Level 12 shows as "Rank.12".
            friendUserRankValueText.text = "Rank." + friendUserRankValueNum.ToString();
            for (int i = 0; i < friendIconImageList.Length; i++)
            {
                // Exactly one icon is active when the index is in range. An index past the end
                // hides every icon.
                friendIconImageList[i].SetActive(i == friendIconImageNum);
            }
            for (int i = 0; i < friendUserButtonList.Length; i++)
            {
                // The same one-of-many rule applies to the action buttons.
                friendUserButtonList[i].SetActive(i == friendUserButtonNum);
            }
        }

        /// <summary>
        /// 詳細の表示を変更
        /// </summary>
        /// <param name="totalPowerValueNum"></param>
        /// <param name="recentLoginTimeText"></param>
        /// <param name="attackValueNum"></param>
        /// <param name="defenceValueNum"></param>
        /// <param name="magicAttackValueNum"></param>
        /// <param name="magicDefenceValueNum"></param>
        public void SetFriendUserStatusView(int totalPowerValueNum, string recentLoginTimeText, int attackValueNum, int defenceValueNum, int magicAttackValueNum, int magicDefenceValueNum)
        {
            // The "#,0" format drops decimals and inserts group separators, so 1234567 shows as
            // 1,234,567 under a culture that groups with commas.
            totalPowerValueText.text = totalPowerValueNum.ToString("#,0");
            // The login time arrives already formatted as a string and is shown as-is.
            loginValueText.text = recentLoginTimeText;
            attackValueText.text = attackValueNum.ToString("#,0");
            defenceValueText.text = defenceValueNum.ToString("#,0");
            magicAttackValueText.text = magicAttackValueNum.ToString("#,0");
            magicDefenceValueText.text = magicDefenceValueNum.ToString("#,0");
        }


        /// <summary>
        /// 表示の切り替え
        /// </summary>
        public void SwitchStatusView()
        {
            // Each panel flips independently. If the two start in opposite states, they swap; if
            // both start active or both inactive, they stay matched.
            statusView.SetActive(!statusView.activeSelf);
            statusDetailView.SetActive(!statusDetailView.activeSelf);
        }

        public RelationShipModel GetRelationshipModel()
        {
            // Returns the model stored by SetData, so holders of this row, such as the confirm
            // buttons' handlers, can read which user it shows.
            return relationshipModel;
        }
    }
}
