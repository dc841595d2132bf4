using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using Alice.View.Common;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.Model.User;



namespace Alice.View.Guild
{
	/// <summary>
	/// Base guild user configuration popup パーツ
	/// 個人設定 と 勧誘会話で使われるclassのBaseクラス。
	/// </summary>
	public class BaseGuildUserConfigurationPopupParts : PopupView
	{
		/// <summary>
		/// 初期表示データのクラスが必要。
		/// </summary>
		public class InitialData
		{
			public UserModel userModel;
			public GuildUserConfigModel guildUserConfigModel;

            public InitialData(UserModel userModel, GuildUserConfigModel guildUserConfigModel)
            {
                this.userModel = userModel;
                this.guildUserConfigModel = guildUserConfigModel;
            }

		}

		#region 'Rearguard'
		[SerializeField]
		private  Toggle[] rearguardGvgTimeTogglelist;   // gvg時間Tooglelist

		/// <summary>
		/// Gets the rearguard GVG time type array.
		/// 選択している gvg時間Tooglelist
		/// </summary>
		/// <value>The rearguard GVG time type array.</value>
		public int[] RearguardGvgTimeTypeArray{
			// Returns zero-based toggle indices, unlike InvitationActionTypeArray, which is
			// one-based.
			get{
				return ConvertToggleListToIntArrayByRearguardGvgTime (rearguardGvgTimeTogglelist);
			}
		}

		/// <summary>
		/// 後衛希望のON/OFF
		/// </summary>
		/// <value><c>true</c> if is rearguardGvg; otherwise, <c>false</c>.</value>
		public bool IsRearguardHope { get; private set; }

		[SerializeField]
		private GameObject[] rearguardGvgTimeOnButtonList;  // gvg時間ボタンON

		[SerializeField]
		private GameObject[] rearguardGvgTimeOffButtonList; // gvg時間ボタンOFF


		#endregion


		#region 'Invitation'


		/// <summary>
		/// 勧誘のON/OFF
		/// </summary>
		/// <value><c>true</c> if is invitation search; otherwise, <c>false</c>.</value>
		public bool IsInvitationSearch { get; private set; }

		/// <summary>
		/// 目指しGvg参戦選好タイプ
		/// 下記dropdownから読み取る
		/// </summary>
		/// <value>The type of the invitation GVG join.</value>
		public int InvitationGvgJoinType {
			get {
				return invitationGvgJoinDropdown.value;
			}
		}

		[SerializeField]
		private Dropdown invitationGvgJoinDropdown; // 目指しGvg参戦選好ドロップ



		[SerializeField]
		private GameObject[] invitationOnButtonList;  // 目指しGvgリストボタンON

		[SerializeField]
		private GameObject[] invitationOffButtonList; // 目指しGvgリストボタンOFF

		/// <summary>
		/// 目指し公会ランク
		/// ドロップダウンで選んでいる値に対応する設定値
		/// </summary>
		/// <value>The type of the invitation guild rank.</value>
		public int InvitationGuildRankType {
			get {
				// Turns the shown dropdown position back into a config index using the mapping
				// built in SetInvitationGuildRankDropdown. A position with no entry throws
				// KeyNotFoundException.
				return guildRankListeIndexConfigIndexMapping[invitationGuildRankDropdown.value];
			}
		}

		[SerializeField]
		private Dropdown invitationGuildRankDropdown; // 目指し公会ランク選好ドロップ



		// ドロップダウンのindexと設定値の対応
		private Dictionary<int, int> guildRankListeIndexConfigIndexMapping = new Dictionary<int, int> ();

		/// <summary>
		/// 得意役割タイプリスト
		/// 選択を行った値のリストを返却する
		/// </summary>
		/// <value>The type of the invitation action.</value>
		public int[] InvitationActionTypeArray {
			// Each value is the toggle index plus one. For example, with the first and third
			// toggles on, the result is {1, 3}.
			get {
				return ConvertToggleListToIntArray (invitationActionTypeToggleList);
			}
		}

		[SerializeField]
		private Toggle[] invitationActionTypeToggleList;  // 得意役割タイプリスト

		[Header("勧誘希望設定 > 黒背景")]
		[SerializeField]
		private GameObject grayedOutImage;              // 好きな役割のTogglelistのグレイ

		[Header("勧誘希望設定 > 得意役割 > 注意文言")]
		[SerializeField]
		private GameObject invitationActionErrorMessageOnText;  // 目指し内容検索条件のエラー切り替えテキストON

		[SerializeField]
		private GameObject invitationActionErrorMessageOffText;  // 目指し内容検索条件のエラー切り替えテキストOFF
		#endregion

		#region 'frontline'

		/// <summary>
		/// 積極的にフロントを変更してよいかを返却する
		/// </summary>
		/// <value><c>true</c> if is front row change; otherwise, <c>false</c>.</value>
		public bool IsFrontRowChange { get; private set; }

		[SerializeField]
		private GameObject[] vanguardOnButtonList;  // 積極的にフロントON

		[SerializeField]
		private GameObject[] vanguardOffButtonList; // 積極的にフロントOFF


		#endregion

		/// <summary>
		/// このポップアップがSHow()で呼ばれた場合の処理
		/// </summary>
		/// <param name="container">Container.</param>
		/// <param name="data">Data.</param>
		/// <param name="action">Action.</param>
		public override void Show<T>(Transform container, T data, Action action = null){
			// data must be an InitialData. Any other type makes popupData null, and the next line
			// then throws.
			InitialData popupData = data as InitialData;
			Initialize (popupData.guildUserConfigModel, popupData.userModel);
			DoShow (container, action);
		}




		/// <summary>
		/// このクラスの初期化処理
		/// 継承先では独自の初期化処理を使う可能性もあるので、Virtualを定義しています
		/// 以下の処理が主な初期化処理です
		/// ・テキストの初期化
		/// ・目指しリストの初期化
		/// ・トグルの初期化
		/// ・積極的に前衛初期化
		/// </summary>
		/// <param name="guildUserConfigModel">Guild user config model.</param>
		/// <param name="userModel">User model.</param>
		public virtual void Initialize(GuildUserConfigModel guildUserConfigModel, UserModel userModel){
			// 初期テキストの設定
			SetErrorText ();

			// 後衛希望
			OnSetRearguardOnButtonViewType (guildUserConfigModel.IsRearguardHope? 0:1);

			// 前衛にしたほうが良い
			OnSetVanguardOnButtonViewType ((userModel.IsFrontRowChange ? 1 : 0));

			// 目指す
			OnSetInvitationOnButtonViewType (guildUserConfigModel.GuildUserConfigDataModel.IsInvitationSearch ? 0 : 1);

			// 目指し選択　公会ランク
			SetInvitationGuildRankDropdown (guildUserConfigModel.GuildUserConfigDataModel.InvitationGuildRankType, guildUserConfigModel.GuildConfigModel.InvitationGuildRankTypeList);

			// 目指し選択 gvg参戦度
			SetInvitationGvgJoinDropdown (guildUserConfigModel.GuildUserConfigDataModel.InvitationGvgJoinType, guildUserConfigModel.GuildConfigModel.InvitationGvgJoinTypeList);

			// 得意役割
			OnSetInvitationActionTogglelistViewType (guildUserConfigModel.InvitationActionTypeList, guildUserConfigModel.GuildConfigModel.InvitationActionTypeList);

		}

		/// <summary>
		/// エラーが出現した場合のテキストのセット
		/// </summary>
		private void SetErrorText(){
			// The minimum count of 1 goes into both the on and off versions of the message, so
			// both states show the same text.
			var invitationFormatType = string.Format ( "必須選擇{0}項目以上", 1 );
			invitationActionErrorMessageOnText.GetComponent<Text> ().text = invitationFormatType;
			invitationActionErrorMessageOffText.GetComponent<Text> ().text = invitationFormatType;
		}



		// 後衛部分
		/// <summary>
		/// 値に応じて、後衛希望の切り替え処理
		/// 選択されたindexのOnボタンがあらわれるようにします
		/// </summary>
		/// <param name="rearguardType">Rearguard type.</param>
		public void OnSetRearguardOnButtonViewType (int rearguardType)
		{
			//エラーチェック
			if (rearguardGvgTimeOffButtonList.Length == 0 || rearguardGvgTimeOnButtonList.Length == 0) {
				// If no rearguard buttons are assigned, the view is left as it is and
				// IsRearguardHope keeps its previous value.
				return;
			}

			for (int i = 0; i < invitationOffButtonList.Length; i++) {
				rearguardGvgTimeOffButtonList [i].SetActive (i != rearguardType);
				rearguardGvgTimeOnButtonList [i].SetActive (i == rearguardType);
			}

			// Index 0 means rearguard is hoped for. Initialize passes 0 when IsRearguardHope is
			// true and 1 otherwise.
			IsRearguardHope = rearguardType == 0;
		}


		/// <summary>
		/// gvg時間トグルのon/offと表示する時間を設定する
		/// </summary>
		/// <param name="rearguardGvgTimeTypeList">Rearguard gvg time type list.</param>
		/// <param name="gvgConfigModel">Gvg config model.</param>
		public void OnSetRearguardGvgTimeTogglelistViewType (List<int> rearguardGvgTimeTypeList, GvgConfigModel gvgConfigModel)
		{

			for (int i = 0; i < rearguardGvgTimeTogglelist.Length; i++) {
				// Toggle i is on when i itself is in the list, which matches the zero-based values
				// read back by RearguardGvgTimeTypeArray.
				rearguardGvgTimeTogglelist [i].isOn = rearguardGvgTimeTypeList.Contains (i);

				// GVGの開始時間を表示する
				var gvgTimetable = gvgConfigModel.GetGvgTimetable (i);
				rearguardGvgTimeTogglelist [i].GetComponentInChildren<Text> ().text = gvgTimetable.battleStartTime.ToShortTimeString ();
			}
		}

		/// <summary>
		/// 値に応じて、目指すの切り替え処理
		/// 選択されたindexのOnボタンがあらわれるようにします
		/// </summary>
		/// <param name="invitationType">Invitation type.</param>
		public void OnSetInvitationOnButtonViewType (int invitationType)
		{
			for (int i = 0; i < invitationOffButtonList.Length; i++) {
				invitationOffButtonList [i].SetActive (i != invitationType);			
				invitationOnButtonList [i].SetActive (i == invitationType);
			}

			// Index 0 means search is on. The action toggles are grayed out while it is off.
			IsInvitationSearch = invitationType == 0;
			grayedOutImage.SetActive(!IsInvitationSearch);
		}

		/// <summary>
		/// 値に応じて、積極的前衛の切り替え処理
		/// 選択されたindexのOnボタンがあらわれるようにします
		/// </summary>
		/// <param name="vanguardType">Vanguard type.</param>
		public void OnSetVanguardOnButtonViewType (int vanguardType)
		{
			for (int i = 0; i < vanguardOffButtonList.Length; i++) {
				vanguardOffButtonList [i].SetActive (i != vanguardType);			
				vanguardOnButtonList [i].SetActive (i == vanguardType);
			}

			// This works the opposite way from the other two: index 1 means on and index 0 means
			// off. Initialize passes 1 when IsFrontRowChange is true.
			IsFrontRowChange = vanguardType != 0;
		}


		/// <summary>
		/// 目指しのGvg参戦度のセットをする
		/// dropdown
		/// </summary>
		/// <param name="invitationGvgJoinType">Invitation gvg join type.</param>
		/// <param name="textList">Text list.</param>
		public void SetInvitationGvgJoinDropdown (int invitationGvgJoinType, List<string> textList)
		{
			invitationGvgJoinDropdown.ClearOptions ();
			invitationGvgJoinDropdown.AddOptions (textList);
			// Options are added before value is set, because the Dropdown limits value to the
			// range of its current options.
			invitationGvgJoinDropdown.value = invitationGvgJoinType;
			invitationGvgJoinDropdown.RefreshShownValue ();
		}

		/// <summary>
		/// 目指しの公会ランクのセットをする
		/// </summary>
		/// <param name="invitationGuildRankType">Invitation guild rank type.</param>
		/// <param name="textList">Text list.</param>
		public void SetInvitationGuildRankDropdown (int invitationGuildRankType, List<string> textList)
		{

			// Display order puts config entry 0 first, then the remaining entries in reverse. With
			// five entries, dropdown positions 0 to 4 map to config indices 0, 4, 3, 2, 1.
			int number = 0;
			List<string> guildRankNameList = new List<string> ();


			// Dictionary.Add throws on an existing key, so the mapping has to be empty when this
			// runs. textList needs at least one entry.
			guildRankListeIndexConfigIndexMapping.Add (number,0);
			guildRankNameList.Add (textList [0]);

			for (int i = textList.Count-1; i > 0 ; i--) {
				guildRankListeIndexConfigIndexMapping.Add (++number, i);
				guildRankNameList.Add (string.Format("{0}", textList [i]));
			}

			invitationGuildRankDropdown.ClearOptions ();
			invitationGuildRankDropdown.AddOptions (guildRankNameList);

			// If no entry matches, FirstOrDefault returns a default pair whose key 0 selects the
			// first option.
			var indexValue = guildRankListeIndexConfigIndexMapping.Where (pair => pair.Value == invitationGuildRankType).FirstOrDefault().Key;

			invitationGuildRankDropdown.value = indexValue;
			invitationGvgJoinDropdown.RefreshShownValue ();
		}
		public void OnSetInvitationActionTogglelistViewType(List<int> actionTypeList, List<string> textList)
		{
			for (int i = 0; i < invitationActionTypeToggleList.Length; i++) {
				// Toggle i stands for action type i + 1 and is labeled textList[i + 1]. So
				// textList[0] is never shown here, and textList needs one more entry than there
				// are toggles.
				invitationActionTypeToggleList [i].isOn = actionTypeList.Contains (i + 1);
				invitationActionTypeToggleList [i].GetComponentInChildren<Text> ().text = textList[i + 1];
			}
		}


		/// <summary>
		/// rearguardGvgTime用のtoggle変換メソッド。
		/// こちらは、0から始まる値を返却する。
		/// </summary>
		/// <returns>The toggle list to int array by rearguard gvg time.</returns>
		/// <param name="toggleList">Toggle list.</param>
		private int[] ConvertToggleListToIntArrayByRearguardGvgTime(Toggle[] toggleList) {
			List<int> list = new List<int> ();
			for (int i = 0; i < toggleList.Length; i++) {
				if (toggleList [i].isOn) {
					list.Add (i);
				}
			}
			return list.ToArray ();
		}



		/// <summary>
		/// 得意役割にエラーが出た時に周知する
		/// メッセージがあればエラーを表示させる
		/// </summary>
		/// <param name="message">Message.</param>
		public void OnShowErrorMessageActionTypeArray(string message){
			// A null or empty message shows the Off text. Any other message shows the On text.
			bool is_active = !string.IsNullOrEmpty (message);
			invitationActionErrorMessageOnText.SetActive (is_active);
			invitationActionErrorMessageOffText.SetActive (!is_active);
		}

		/// <summary>
		/// Convertss the toggle list to int array.
		/// </summary>
		/// <returns>The toggle list to int array.</returns>
		/// <param name="toggleList">Toggle list.</param>
		public static int[] ConvertToggleListToIntArray(Toggle[] toggleList) {
			List<int> list = new List<int> ();
			for (int i = 0; i < toggleList.Length; i++) {
				if (toggleList [i].isOn) {
					// Values are one-based, so 0 never appears in the result.
					list.Add (i+1);
				}
			}
			return list.ToArray ();
		}


	}
}
