/*
 * Shows the detail popup for one art card and decides whether it can be prepared now. Show accepts
 * only a QuestBattleConfirmArtPopupParam, looks up the art model by artMstId and its card model,
 * fills the name, description, SP and time texts, and hides the prepare buttons with a reason when
 * the art is blocked. It also sizes the frame from the description length and hands artMstId to
 * the prepare button, whose click passes it to the controller's OnClickUseArt.
 */
using Alice.Controller.QuestBattle;
using Alice.Model.Common;
using Alice.Model.QuestBattle;
using Alice.View.Common;
using Aries.Common;
using Alice.Manager.QuestBattle;
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;
using Alice.Model.Card;

namespace Alice.View.QuestBattle
{
	/// <summary>
	/// Values the caller gathers before opening the popup; Show copies the flags and compares
	/// currentSp with the art's useSp.
	/// </summary>
	public class QuestBattleConfirmArtPopupParam
	{
        public int artMstId;
        /// <summary> すでに同じ属性が使われているか表示する </summary>
        public bool isSameKindSummoned;			
		
		/// <summary>
		/// True while a summon is in progress, which blocks preparing.
		/// </summary>
		public bool isNowOnSummon;
		/// <summary> 自分が召喚技を使用しているか </summary>
		public bool isOwnSummoned;
		/// <summary> 現在のSPの値 </summary>
		public int currentSp;
	}

	/// <summary>
	/// Artカード選択時に表示させる説明画面
	/// </summary>
	public class QuestBattleConfirmArtPopupView : PopupView
	{ 
        private int artMstId;
		
		/// <summary> すでに同じ属性が使われているか表示する </summary>
        private bool isSameKindSummoned;
		private bool isNowOnSummon;
		private bool isOwnSummoned;
		
		#region Artカード周りのテキスト

		//［000］枠内の文字
		[SerializeField]
		private Text artCardNameText;

		//［002］ArtCard名
		[SerializeField]
		private Text artNameText;
		//［003］Art説明
		[SerializeField]
		private Text artDescriptionText;
		//［007］射程と準備時間

		[SerializeField]
		private Text artTargetAndTimeText;

		//［004］Art必要SP
		[SerializeField]
		private Text artNeadSP;

		//［005］準備時間
		[SerializeField]
		private Text artPrepareTimeText;

		//［006］Art効果時間
		[SerializeField]
		private GameObject artAffectTimeObject;

		[SerializeField]
		private Text artAffectTimeText;

		#endregion

		#region カード内文字

		//［012］使用不可理由
		[SerializeField]
		private GameObject isUsedReason;

		#endregion

		//［013］準備ボタングループ
		[SerializeField]
		private GameObject prepareButtonGroup;

		//［001］閉じるボタン
		[SerializeField]
		private GameObject CloseButton;

		//［015］準備ボタン
		[SerializeField]
		private GameObject prepareButton;

		/// <summary> 説明内容から表示枠のサイズを自動設定したいので、各要素のサイズを参照 </summary>
		[SerializeField]
		private DetailPopupFrameSize frameSet;

		public override void Show<T>(Transform container, T data, Action action = null)
		{
			QuestBattleConfirmArtPopupParam artPP = data as QuestBattleConfirmArtPopupParam;
			//パラメータが不正なら ER000 表示しない
			if(artPP == null) return;

			this.isSameKindSummoned = artPP.isSameKindSummoned;
			this.isNowOnSummon = artPP.isNowOnSummon;
			this.isOwnSummoned = artPP.isOwnSummoned;

			this.artMstId = artPP.artMstId;

			QuestBattleUserArtModel artModel = AriesSingleton<QuestBattleUserArtModelRepository>.Instance.FindById(artMstId);

			CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(artModel.cardMstId);
			#region Artカード設定

			//Art射撃カード名
			artCardNameText.text = cardModel != null ? cardModel.Name : string.Empty;

			//「Art名」
			artNameText.text = "【" + artModel.name + "】";
			//説明文
			artDescriptionText.text = artModel.description;
			//必要SP
			artNeadSP.text = artModel.useSp.ToString();
			//發動時間
			TimeSpan prepareSpan = new TimeSpan(0, 0, artModel.leadTime);
			// TimeSpan prints hh:mm:ss and Substring(4) drops the first four characters, so 90
			// seconds gives 00:01:30 and then 1:30.
			artPrepareTimeText.text = prepareSpan.ToString().Substring(4);


			//Artが使用可能か考慮してタップ可能か反映させる
			//使用不可の場合は理由を書く————……

			if(isOwnSummoned)
			{
				// Only the first true check sets a reason, in this order: own summon already used,
				// summon in progress, same kind used, not enough SP.
				SetNotAvailable("由於自己已經使用過召喚技能，現在無法使用");
			}
			else if(isNowOnSummon)
			{
				SetNotAvailable("由於正在召喚，現在無法使用");
			}
			//isSameSummoned == trueの時、同じ記号の召喚はできない。ボタン押下不可――――
			else if(isSameKindSummoned)
			{
				SetNotAvailable("由於已經使用過相同系統的召喚技能，現在無法使用");
			}
			//必要なSPが足りなくても押下不可。
			else if(artPP.currentSp < artModel.useSp)
			{
				// Example: 30 SP against a cost of 50 blocks; equal SP passes.
				SetNotAvailable("由於SP不足，無法召喚");
			}

			//効果時間があれば表示する
			if(artModel.duration > 0)
			{
				TimeSpan affectSpan = new TimeSpan(0, 0, artModel.duration);
				artAffectTimeText.text = affectSpan.ToString().Substring(4);
				artAffectTimeObject.SetActive(true);
			}
			else
			{
				// A duration of zero or less hides the effect time row.
				artAffectTimeObject.SetActive(false);
			}
			#endregion
			//枠のサイズを自動調整
			frameSet.SetHeight(artModel.description.Length, "Art");

			string rangeText;
			// Types 1 to 4 map to fixed target labels; any other value leaves the target label
			// empty.
			switch(artModel.rangeType)
			{
				case 1:
					rangeText = "敵方全體";
				break;

				case 2:
                	rangeText = "我方全體";
				break;

				case 3:
					rangeText = "敵我方全體";
				break;

				case 4:
					rangeText = "能力加成";
				break;

				default:
					rangeText = string.Empty;
				break;
			}
			

			TimeSpan LeadTimeSpan = new TimeSpan(0, 0, artModel.leadTime);
			artTargetAndTimeText.text = "<color=white>效果對象：</color>" + rangeText + "\n"
										+ "<color=white>召喚所需時間：</color>"  + LeadTimeSpan.ToString().Substring(4);

			//召喚ボタンにartMstId
			prepareButton.GetComponent<QuestBattlePrepareArtButton>().artMstId = artMstId;

			// Base Show opens the popup in container once all texts and the button id are set.
			Show(container, action);
		}

		//使用不可な場合は理由を書く
		private void SetNotAvailable(string reasonText)
		{
			// Shows the reason, hides the prepare group and shows the close button, so a blocked
			// art can only be closed.
			isUsedReason.GetComponent<Text>().text = reasonText;
			isUsedReason.SetActive(true);
			prepareButtonGroup.SetActive(false);
			CloseButton.SetActive(true);
		}
	}
}
