/*
 * Runs the join-settings screen for friends. Awake picks the back type from the stored quest map
 * group. Start shows the transition mask, loads the join-setting friend list through the extension
 * and wraps it in QuestFriendModels and then a QuestSetUnitInfoModel. It then fills the view and
 * starts the transition-in. The toggle handler keeps the model's view type and the parts in step.
 * The friend-select button acts only while that type is SpecificFriend.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Aries.Common;
using Alice.Config.Common;
using Alice.Controller.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.Mst;
using Alice.Model.QuestOutBattle;
using Alice.Model;
using Alice.View.QuestOutBattle;
using RenvaNix.Core.Common;
using UnityEngine.UI;
using Alice.View.Common;

namespace Alice.Controller.QuestOutBattle
{
	public class QuestSetUnitInfoController : BaseQuestOutBattleController
		, IQuestSetUnitInfoEventHandller
	{
		[SerializeField]
		Text titleText = null;

        [SerializeField]
        QuestSetUnitInfoParts questSetUnitInfoParts = null;

        [SerializeField]
        JoinFriendListView joinFriendListView = null;
        
		QuestSetUnitInfoModel questSetUnitInfoModel = null;

        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        protected override void Awake()
		{
			// Impulse, Hatred and Real each map to their own back type. Any other group keeps the
			// base class's default. This has to happen before base.Awake.
			QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
            {
                ViewBackType = BackType.QuestCollapse;
            }
            else if(questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred)
            {
                ViewBackType = BackType.QuestHatred;
            }
            else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real)
            {
                ViewBackType = BackType.QuestReal;
            }
            base.Awake();
		}

		IEnumerator Start()
		{
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
 
            // The view is filled only after the model callback has run, so questSetUnitInfoModel
            // is set by then.
            yield return StartCoroutine(InitializeModel(
				model =>
				{
					questSetUnitInfoModel = model;
				}));

			InitializeView(questSetUnitInfoModel);
            yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
            yield break;
        }

		/// <summary>
		/// Polls with WaitUntil until the friend list arrives, then converts it to friend models
		/// and builds the screen model. A callback that never fires leaves the screen waiting.
		/// </summary>
		IEnumerator InitializeModel(System.Action<QuestSetUnitInfoModel> callback)
		{
			bool hasGotQuestFriendDataModelList = false;
			List<QuestFriendDataModel> questFriendDataModelList = new List<QuestFriendDataModel>();

			// フレンズ参戦設定のフレンド(協力フレンドを除いた)リストを取得
			extension.GetJoinSettingFriendDataModelList(
				(List<QuestFriendDataModel> list) =>
				{
					questFriendDataModelList = list;
					hasGotQuestFriendDataModelList = true;
				});

			yield return new WaitUntil(() => { return hasGotQuestFriendDataModelList; });

			List<QuestFriendModel> questFriendModelList = AriesSingleton<QuestFriendModelFactory>.Instance.CreateList(questFriendDataModelList);

			callback(AriesSingleton<QuestSetUnitInfoModelFactory>.Instance.Create(questFriendModelList));
		}

		public void InitializeView(QuestSetUnitInfoModel questSetUnitInfoModel)
		{
            titleText.text = "並肩作戰設定";

            // 画面設定
            questSetUnitInfoParts.Initialize(questSetUnitInfoModel);

            // リストの初期設定
			joinFriendListView.Initialize(this.questSetUnitInfoModel.QuestFriendModelList);
		}        

        //切り替え方法選択ハンドラー
        public void OnClickToggleButton(QuestSetUnitInfoViewType viewType)
		{
			// The model and the parts are updated together, so the ViewType check in
			// OnClickFriendSelectButton matches what is on screen.
			questSetUnitInfoModel.SetViewType(viewType);
			questSetUnitInfoParts.SetView(viewType);        
        }

		//特定のフレンドボタンタップ
		public void OnClickFriendSelectButton()
		{
			//もし特定のフレンドでなければ無視
			if (questSetUnitInfoModel.ViewType != QuestSetUnitInfoViewType.SpecificFriend)
			{
				return;
			}

            extension.TransitionToQuestFriendSelectScene();
		}
	}
}
