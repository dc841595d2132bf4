/*
 * Runs the quest top menu. Awake and Start show the transition mask, and Start plays the common
 * music and waits for attention data from the api. It then builds the menu model and view and
 * checks the user's tutorial state. During the main tutorial it masks everything but the story
 * button. After the tutorial is done it runs the event-release and unit-release mini tutorials one
 * after the other. Three flags tie this together: two tell the conversation-finished handler which
 * button animation to play, and the third holds the unit tutorial back until the event button
 * animation has finished. Menu buttons lead to other scenes, but the event and unit buttons first
 * check the mini-tutorial model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Controller.Common;
using Alice.EventHandler.QuestOutBattle;
using Alice.EventHandler.Tutorial;
using Alice.Manager.Bgm;
using Alice.Model.Mst;
using Alice.Model.QuestOutBattle;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.QuestOutBattle;
using Alice.View.Tutorial;
using Alice.ControllerExtension.Tutorial;
using Aries.Common;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Controller.QuestOutBattle
{
	public class QuestMenuController : BaseQuestOutBattleController, IQuestSelectMenuButtonEventHandller, IMiniTutorialConversationPopupEventHandler, IMiniTutorialQuestEventButtonEventHandler
	{
		[SerializeField]
		private QuestMenuView questMenuView;

		[Header("背景リスト")]
		[SerializeField]
		private QuestMenuBackGround questMenuBackGround;

		[SerializeField]
		private TutorialControllerExtension tutorialControllerExtension;

		[SerializeField]
		private GameObject storyQuestButton;

		private QuestMenuModel questMenuModel;

		/// <summary>
		/// True while the event-release mini tutorial popup is showing; cleared once its button
		/// open animation starts.
		/// </summary>
		private bool isInQuestEventMiniTutorial;

		private bool isInQuestUnitMiniTutorial;

		/// <summary>
		/// Releases the wait in ExecuteMiniTutorial. It is set at once when there is no event
		/// tutorial, or otherwise by the event button animation callback.
		/// </summary>
		private bool isQuestEventReleaseMiniTutorialFinished;

		protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		protected override void Awake()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);
			QuestUserStoredDataModel questUserStoredDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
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

		private IEnumerator Start()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, Model.Mst.TipsMstModel.TipsType.Quest);
			BgmManager.PlayCommon();
			yield return StartCoroutine(InitializeModel(delegate(QuestMenuModel model)
			{
				questMenuModel = model;
			}));
			InitializeView(questMenuModel);
			ExecuteTutorial();
		}

		private IEnumerator InitializeModel(Action<QuestMenuModel> callback)
		{
			bool hasGotAttentionData = false;
			QuestAttentionDataModel questAttentionDataModel = null;
			// The callback stores the model and raises the flag that WaitUntil polls each frame.
			api.GetAttention(delegate(QuestAttentionDataModel model)
			{
				questAttentionDataModel = model;
				hasGotAttentionData = true;
			});
			yield return new WaitUntil(() => hasGotAttentionData);
			callback(AriesSingleton<QuestMenuModelFactory>.Instance.Create(questAttentionDataModel));
		}

		private void InitializeView(QuestMenuModel questMenuModel)
		{
			questMenuView.SetQuestMenuView(questMenuModel.QuestAttentionDataModel);
			InitializeQuestHeader();
		}

		public void OnSelectMenuButton(QuestSelectMenuButton.Type type)
		{
			// The scene mask goes up for every type. Only the disabled branches hide it again;
			// transitions leave it up.
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, Model.Mst.TipsMstModel.TipsType.Quest);
			MiniTutorialModel miniTutorialModel = AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetMiniTutorialModel();
			switch (type)
			{
			case QuestSelectMenuButton.Type.Story:
				extension.TransitionToQuestAreaMenuScene();
				break;
			case QuestSelectMenuButton.Type.Event:
				// The event scene opens only if the event is released and its release tutorial is
				// finished. Otherwise the disable message is shown.
				if (miniTutorialModel.HasQuestEventReleased && miniTutorialModel.isQuestEventReleaseTutorialFinished)
				{
					extension.TransitionToQuestEventTopScene();
				}
				else
				{
					ShowCommonOKPopup(miniTutorialModel.QuestEventDisableMessage);
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
				}
				break;
			case QuestSelectMenuButton.Type.Unit:
				if (miniTutorialModel.HasQuestUnitReleased && miniTutorialModel.isQuestUnitReleaseTutorialFinished)
				{
					extension.TransitionToQuestUnitTopScene();
				}
				else
				{
					ShowCommonOKPopup(miniTutorialModel.QuestUnitDisableMessage);
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
				}
				break;
			case QuestSelectMenuButton.Type.UnitSetting:
				extension.TransitionToQuestSetUnitInfoScene();
				break;
			case QuestSelectMenuButton.Type.Library:
				extension.TransitionToQuestLibraryMenuScene();
				break;
			}
		}

		private void ShowCommonOKPopup(string message)
		{
			// The OK popup is given only the message, with both other fields null.
			GeneralPopupView.InitData initData = new GeneralPopupView.InitData(message, null, null);
			OnShowPopup(CommonOKPopupName, initData);
		}

		public void WhenMiniTutorialConversationFinished()
		{
			// The button animation runs in the callback, after the mini tutorial popup has closed.
			// Each flag is cleared so the animation plays only once.
			OnHidePopup(popupList.Popup, delegate
			{
				if (isInQuestEventMiniTutorial)
				{
					questMenuView.ExecuteQuestEventButtonOpenAnimation();
					isInQuestEventMiniTutorial = false;
				}
				if (isInQuestUnitMiniTutorial)
				{
					questMenuView.ExecuteQuestUnitButtonOpenAnimation();
					isInQuestUnitMiniTutorial = false;
				}
			});
		}

		/// <summary>
		/// Called when the event button open animation ends. This lets ExecuteMiniTutorial go on to
		/// the unit tutorial.
		/// </summary>
		public void WhenQuestEventButtonAnimationFinished()
		{
			isQuestEventReleaseMiniTutorialFinished = true;
		}

		private void ExecuteTutorial()
		{
			StartCoroutine(AriesSingleton<UserModelRepository>.Instance.GetUserData(delegate(UserModel userModel)
			{
				// During the main tutorial, only the story button is left as a mask target.
				if (userModel.IsTutorial())
				{
					List<Transform> list = new List<Transform>();
					list.Add(storyQuestButton.transform);
					tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(list, false);
				}
				// The transition-in starts for every user, after any tutorial mask is set up.
				StartTransitionInAnimation();
				if (userModel.IsTutorialCompleted())
				{
					StartCoroutine(ExecuteMiniTutorial());
				}
			}));
		}

		private IEnumerator ExecuteMiniTutorial()
		{
			MiniTutorialPopupParts.InitData questEventReleaseInitData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.QuestEventReleaseTutorial);
			// A null result means there is no event-release tutorial to show, so the flag is set
			// at once and the wait below ends straight away.
			if (questEventReleaseInitData != null)
			{
				isInQuestEventMiniTutorial = true;
				OnShowPopup("MiniTutorialPopupParts", questEventReleaseInitData);
			}
			else
			{
				isQuestEventReleaseMiniTutorialFinished = true;
			}
			// If the event popup was shown, this resumes only after
			// WhenQuestEventButtonAnimationFinished, so the two popups never overlap.
			yield return new WaitUntil(() => isQuestEventReleaseMiniTutorialFinished);
			MiniTutorialPopupParts.InitData questUnitReleaseInitData = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.QuestUnitReleaseTutorial);
			// The unit tutorial is shown last, and nothing waits on it here. Its button animation
			// runs from WhenMiniTutorialConversationFinished.
			if (questUnitReleaseInitData != null)
			{
				isInQuestUnitMiniTutorial = true;
				OnShowPopup("MiniTutorialPopupParts", questUnitReleaseInitData);
			}
		}
	}
}
