/*
 * Shows a menu of quest maps and sends the player on to the quest menu for the map they pick.
 * Awake sets the back type from the stored map group, and Initialize can pass in a map group type.
 * The Start coroutine shows the transition mask, waits for the map list from the extension, builds
 * the library model with the factory, sets up the view and header, and then starts the
 * transition-in itself. Picking a map stores its group and level in the shared repository before
 * the scene changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Controller.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Alice.View.Common;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestOutBattle
{
	public class QuestLibraryMenuController : BaseQuestOutBattleController, IQuestSelectMapButtonEventHandller
	{
		public class InitialData : BaseInitialData
		{
			/// <summary>
			/// Map group type passed on to the map list request when the model is built.
			/// </summary>
			public QuestMapGroupType doReleaseEffectMapGroupType;

			public InitialData(QuestMapGroupType doReleaseEffectMapGroupType)
			{
				this.doReleaseEffectMapGroupType = doReleaseEffectMapGroupType;
			}
		}

		[SerializeField]
		private View.QuestOutBattle.QuestLibraryMenuView questLibraryMenuView;

		private QuestLibraryModel questLibraryModel;

		private QuestMapGroupType doReleaseEffectMapGroupType;

		/// <summary>
		/// False because Start begins the transition-in only after the model and view are ready.
		/// </summary>
		protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		protected override void Awake()
		{
			QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
			// Any group other than these three leaves ViewBackType as it was; it is set before
			// base.Awake is called.
			if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
			{
				ViewBackType = BackType.QuestCollapse;
			}
			else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Hatred)
			{
				ViewBackType = BackType.QuestHatred;
			}
			else if (questUserStoredDataModel.QuestMapGroupType == QuestMapGroupType.Real)
			{
				ViewBackType = BackType.QuestReal;
			}
			base.Awake();
		}

		public override void Initialize(BaseInitialData data)
		{
			// Data that is null or of another type is ignored, so the field keeps its default.
			InitialData initialData = data as InitialData;
			if (initialData != null)
			{
				doReleaseEffectMapGroupType = initialData.doReleaseEffectMapGroupType;
			}
		}

		private IEnumerator Start()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);
			// Uses the field only as set by Initialize before Start runs.
			yield return StartCoroutine(InitializeModel(doReleaseEffectMapGroupType, delegate(QuestLibraryModel model)
			{
				questLibraryModel = model;
			}));
			InitializeView(questLibraryModel);
			// Waits one end of frame after view setup before starting the transition-in.
			yield return new WaitForEndOfFrame();
			StartTransitionInAnimation();
		}

		private IEnumerator InitializeModel(QuestMapGroupType doReleaseEffectMapGroupType, Action<QuestLibraryModel> callback)
		{
			bool hasGotMapList = false;
			List<QuestMapModel> questMapList = new List<QuestMapModel>();
			// The callback swaps in the fetched list and raises the flag that WaitUntil checks
			// each frame; if it is never called, the coroutine never goes on.
			extension.GetMapModelList(doReleaseEffectMapGroupType, delegate(List<QuestMapModel> list)
			{
				questMapList = list;
				hasGotMapList = true;
			});
			yield return new WaitUntil(() => hasGotMapList);
			callback(AriesSingleton<QuestLibraryModelFactory>.Instance.Create(questMapList));
		}

		private void InitializeView(QuestLibraryModel questLibraryModel)
		{
			questLibraryMenuView.Initialize(questLibraryModel);
			InitializeQuestHeader();
		}

		public void OnClickSelectMapButton(int questMapMstId)
		{
			// Needs questLibraryModel, which is set only once Start has built it.
			QuestMapModel questMapModelByQuestMapMstId = questLibraryModel.GetQuestMapModelByQuestMapMstId(questMapMstId);
			AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestMapGroupType(questMapModelByQuestMapMstId.AliceQuestMapMstModel.MapGroup);
			AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetQuestLevelType(questMapModelByQuestMapMstId.AliceQuestMapMstModel.MapGroupLv);
			extension.TransitionToQuestMenuSceneFromLibrary();
		}
	}
}
