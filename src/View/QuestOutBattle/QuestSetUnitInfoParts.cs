/*
 * Shows the companion-friend settings block. Initialize stores the model, hides the no-friends
 * text, applies the model's view type and activates the friend list scroll view. SetView forwards
 * the type to the toggle parts and switches paired On/Off objects. SpecificFriend shows the On
 * variants, and also the no-companion text when the model reports no join friend. Any other type
 * shows the Off variants and the empty-ground image and hides that text. Because SetView reads the
 * stored model, Initialize must run before it is called with SpecificFriend.
 */
using UnityEngine;
using Alice.Model.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// 同行するフレンドを変更する箇所を表示クラス
    /// </summary>
    public class QuestSetUnitInfoParts : MonoBehaviour
    {
        [SerializeField, Header("選択チェック")]
        QuestSetUnitInfoToggleParts setUnitInfoToggleParts;

        [SerializeField, Header("同行フレンド選択タイトル")]
        GameObject setUnitInfoHeadingOnParts;

        [SerializeField]
        GameObject setUnitInfoHeadingOffParts;

		[SerializeField, Header("フレンド選択ボタン")]
		GameObject joinFriendSelectButtonOnBackground;

		[SerializeField]
		GameObject joinFriendSelectButtonOffBackground;

		[SerializeField, Header("フレンドリスト")]
		GameObject joinFriendListScrollView;

		[SerializeField, Header("同行フレンド/フレンドが存在しない場合")]
        GameObject nothingGroundImage;

		[SerializeField, Header("同行フレンドが存在しない場合")]
		GameObject joinFriendNothingText;

		[SerializeField, Header("フレンドが存在しない場合")]
		GameObject friendNothingText;

		[SerializeField, Header("フレンドが選択されていない枠説明文")]
		GameObject joinFriendDescriptionOnText;

		[SerializeField]
		GameObject joinFriendDescriptionOffText;


		/// <summary>
		/// Set in Initialize; SetView reads ExitsJoinFriend from it in the SpecificFriend case.
		/// </summary>
		QuestSetUnitInfoModel questSetUnitInfoModel;
        

		public void Initialize(QuestSetUnitInfoModel questSetUnitInfoModel)
        {
            this.questSetUnitInfoModel = questSetUnitInfoModel;
            // friendNothingText is only ever turned off in this class; nothing shown here turns it
            // on.
            SetFriendNothingText(false);
            SetView(questSetUnitInfoModel.ViewType);
			// The friend list scroll view is activated regardless of the view type.
			joinFriendListScrollView.SetActive(true);
        }

        public void SetView(QuestSetUnitInfoViewType viewType)
        {
            setUnitInfoToggleParts.Initialize(viewType);
            // Example: with SpecificFriend and ExitsJoinFriend false, the On heading, On button
            // background and On description are active, the ground image is hidden and the
            // no-companion text is shown.
            switch (viewType)
            {
                case QuestSetUnitInfoViewType.SpecificFriend:
                    SetViewWithIsSpecificFriend(true);
                    SetJoinFriendNothingText(!questSetUnitInfoModel.ExitsJoinFriend);
                    break;

                default:
                    SetViewWithIsSpecificFriend(false);
                    SetJoinFriendNothingText(false);
                    break;
            }
        }
		//継続で遊ぶ時の設定ここから//

        /// <summary>
        /// 同行フレンドを指定化していない場合と指定している場合の表示切り替え表示
        /// </summary>
        /// <param name="isSpecificFriend"></param>
        private void SetViewWithIsSpecificFriend(bool isSpecificFriend)
        {
            //変更箇所のテキストUI表示切り替え
            setUnitInfoHeadingOnParts.SetActive(isSpecificFriend);
            setUnitInfoHeadingOffParts.SetActive(!isSpecificFriend);

			//フレンド選択ボタン
			joinFriendSelectButtonOnBackground.SetActive(isSpecificFriend);
			joinFriendSelectButtonOffBackground.SetActive(!isSpecificFriend);

			//変更箇所の背景UI表示切り替え
			joinFriendDescriptionOnText.SetActive(isSpecificFriend);
			joinFriendDescriptionOffText.SetActive(!isSpecificFriend);

            // Unlike the three pairs above, the empty-ground image has no On partner and is shown
            // only in the non-specific case.
            nothingGroundImage.SetActive(!isSpecificFriend);
        }

		//継続で遊ぶ時の設定ここまで//


		/// <summary>
		/// 「いません」表示切り替え
		/// </summary>
		/// <param name="isActive">If set to <c>true</c> is active.</param>
		private void SetJoinFriendNothingText(bool isActive)
        {
            //in:何も表示しない、off:フレンドbackgroudと同じ演出
            joinFriendNothingText.SetActive(isActive);
        }


        /// <summary>
        /// 「いません」表示切り替え
        /// </summary>
        /// <param name="isActive">If set to <c>true</c> is active.</param>
        private void SetFriendNothingText(bool isActive)
        {
            //in:何も表示しない、off:フレンドbackgroudと同じ演出
            friendNothingText.SetActive(isActive);
        }
    }
}
