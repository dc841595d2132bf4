/*
 * Serves as the MonoBehaviour base for every page controller. On Awake it plays the common BGM,
 * starts the transition-in animation, additively loads the Common scene and applies the header,
 * footer, back button and touch-particle flags from its virtual properties. Scene changes run as
 * OnTransitionSceneStart, then CleanUpChatForTransition, then PreTransitionSequence, then a
 * TransitionSequence coroutine. That coroutine records the scene in the static queueDatas history,
 * which OnTransitionSceneBackStart and GetBackScene read. Alive transitions load a detail scene
 * over the current page and deactivate this page instead of unloading it, tracked by aliveSceneObj
 * and isAliveScene. Popups are resolved by name through commonPopupList or popupMap, and card,
 * item, title, header and Android back-key events end in a popup or a transition.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Controller.Deck;
using Alice.Manager.Bgm;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Common.SystemCanvas;
using Alice.View.WebView;
using Aries.Common;
using RenvaNix.Manager.Sound;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using RenvaNix.Core.Local;
using RenvaNix.Util;
using RenvaNix.Core.Extension;
using Aries.Http;
using Alice.Model.User;
using Alice.Net.Http.GvgOutBattle;
using Alice.Model.GvgBattle;
using Aries.Reflector;
using Aries.Chat;
using Alice.View.Chat;
using Alice.ControllerExtension.Guild;
using Alice.Controller.Guild;
using Alice.ControllerExtension.Tutorial;
using Alice.EventHandler;
using System;
using Alice.Controller.Tutorial;
using Alice.Model.Tutorial;

namespace Alice.Controller.Common
{
	using RenvaNix.Core.Common;

	/// <summary>
	/// 各コントローラーの基盤class。
	/// </summary>
	public class BaseController : MonoBehaviour, IEventSystemHandler,
		Alice.EventHandler.Maintenance.IMaintenanceAnnounceEventHandler,
		Alice.EventHandler.Common.IUnloadAssetBundleEventHandler,
		Alice.EventHandler.Header.IHeaderEventHandler,
		ITransitionInitialize,
		Alice.EventHandler.Card.ICardViewClickEventHandler,
		Alice.EventHandler.Card.ICardViewPressEventHandler,
		Alice.EventHandler.Character.ICharacterPartsPressEventHandler,
		Alice.EventHandler.Item.IItemPartsClickEventHandler,
		Alice.EventHandler.Item.IItemPartsPressEventHandler,
		Alice.EventHandler.Common.IAndroidBackKeyEventHandler,
		Alice.EventHandler.Common.ICommonEventHandler,
		Alice.EventHandler.Common.ICoroutineEventHandler,
		Alice.EventHandler.Common.IPopupHideEventHandler,
		Alice.EventHandler.Common.IPopupShowEventHandler,
		Alice.EventHandler.Common.ITransitionSceneStartEventHandler,
		Alice.EventHandler.Guild.IGuildTitlePartsClickEventHandler,
		Alice.EventHandler.Guild.IGuildTitlePartsPressEventHandler,
		Alice.EventHandler.Profile.IUserTitlePartsClickEventHandler,
		Alice.EventHandler.Profile.IUserTitlePartsPressEventHandler,
		Alice.EventHandler.WebView.IWebViewEventHandler
	{
		/// <summary>
		/// Footer buttons reported to OnClickFooterButton; in this class only Chat does anything,
		/// by setting up the chat extension.
		/// </summary>
		public enum FooterButtonType
		{
			None,
			MyPage,
			Quest,
			Deck,
			Merge,
			Gacha,
			Menu,
			Chat
		}

		/// <summary>
		/// Back-button style handed to BackCanvas.Init from LoadCommonScene through the
		/// ViewBackType property.
		/// </summary>
		public enum BackType
		{
			None,
			NoChange,
			Default,
			Guild,
			QuestCollapse,
			QuestHatred,
			QuestReal,
			GuildBoxGacha,
			Museum,
			GvgEventPreliminaryBattle,
			GvgEventUltimateBattle,
			Black
		}
		
		/// <summary>
		/// Empty base for per-controller start data; subclasses add fields, and instances are
		/// stored in QueueData so a back transition can hand the same data to Initialize again.
		/// </summary>
		public class BaseInitialData
		{
		}
		
		/// <summary>
		/// One page in the static navigation history: the scene name plus the data that page was
		/// opened with.
		/// </summary>
		protected class QueueData
		{
			public string scene;
			public BaseInitialData initial;

			public QueueData(string scene, BaseInitialData initial)
			{
				this.scene = scene;
				this.initial = initial;
			}
		}
		
		/// <summary>
		/// Used three ways: the delay before a preloaded scene may activate, the delay before
		/// unused resources are unloaded, and the wait before the transition mask is lifted.
		/// </summary>
		protected const float TransitionTime = 0.3f;

		public const string CommonOKPopupName = "CommonOKPopup";
		public const string MaintenancePopupName = "MaintenancePopup";
		public const string BanPopupName = "BanPopup";
		public const string CommonQuestionPopupName = "CommonQuestionPopup";
		/// <summary>
		/// Fallback target when the history holds fewer than two entries or is empty on back.
		/// </summary>
		const string defaultScene = "Mypage";
		/// <summary>
		/// History cap: when an add makes the count 11, index 0 is removed, so at most 10 entries
		/// remain.
		/// </summary>
		protected const int queueMaxNum = 10;
		protected const string cardDetailPopupName = "CardDetailPopup";
		protected const string CommonObjectDetailPopupName = "CommonObjectDetailPopup";
		protected const string cacheClearPopupName = "CacheClearPopup";
		protected const string webViewPopupName = "CommonWebViewPopupParts";
		protected const string paymentDocumentUrl = "/web/legal_document/get_trading_and_payment_document";
		protected const string legalDocumentUrl = "/web/legal_document/get_terms_document";
		protected const string contractDocumentUrl = "/web/legal_document/get_crystal_terms_document";
		protected const string announceUrl = "/web/announce/index";
		protected const string contactUsUrl = "/web/contact_us?isAppTop=1";
		protected const string privatePolicyUrl = "/web/legalDocument/getPrivacyPolicyDocument";

		[SerializeField]
		protected GameObject sceneCanvasRoot;
		[SerializeField]
		protected GameObject sceneCameraRoot;
		[SerializeField]
		protected GameObject pageParts;
		[SerializeField]
		protected GameObject popupParts;
		[SerializeField]
		protected GameObject frontSpriteParts;
		
		public bool hideHeaderFooter = false;

		/// <summary>
		/// Looked up in Awake and stay null when the matching parts object is not assigned; every
		/// animation helper checks for null before setting bools.
		/// </summary>
		Animator pagePartsAnimator = null;
		Animator frontSpritePartsAnimator = null;

		private static string currentSceneName;

		/// <summary>
		/// Popup name to index in PopupList.PagePopupList order, filled once by CreatePopupMap.
		/// </summary>
		protected Dictionary<string, int> popupMap = new Dictionary<string, int>();
		protected PopupList popupList;
		/// <summary>
		/// Names shown through PopupList.ShowCommon; OnShowPopup checks this list before popupMap,
		/// so a name in both would show as a common popup.
		/// </summary>
		protected List<string> commonPopupList = new List<string>();
		
		/// <summary>
		/// Static so it survives the scene change: the controller object hidden by the last alive
		/// transition, whose scene every later TransitionSequence also unloads.
		/// </summary>
		protected static GameObject aliveSceneObj;

		/// <summary>
		/// True after AliveTransitionSequence hides this controller; OnEnable uses it to replay the
		/// transition-in, and OnCheckAliveScene uses it to decide whether to reload assets.
		/// </summary>
		bool isAliveScene = false;

		protected ICommonBgmConfig commonBgmConfig;
		
		protected Alice.Controller.Chat.ChatControllerExtension chatExtension;

		public bool isAnimation;

		private bool isStartDebugErrorPopup;

		/// <summary>
		/// Scene names removed from the history on back, so going back never lands on them.
		/// </summary>
		private string[] sceneBlackList = { "test", "TestTransitionBack", "TutorialMovie", "GuildBoxGachaOP" };
		/// <summary>
		/// CheckScenes allows at most this many loaded non-additional scenes and at most two
		/// additional ones before it treats the set as duplicated.
		/// </summary>
		private int maximumSceneAuthorized = 1;
		private int maximumAdditionalSceneAuthorized = 2;
		/// <summary>
		/// Scenes that may stay loaded alongside a page without counting toward the one-page limit.
		/// </summary>
		private AppDefine.SceneType[] additionalSceneList =
		{
			AppDefine.SceneType.Common,
			AppDefine.SceneType.CardDetail,
			AppDefine.SceneType.CharacterDetail
		};
		private AppDefine.SceneType[] tutorialSceneList =
		{
			AppDefine.SceneType.TutorialGacha,
			AppDefine.SceneType.TutorialName,
			AppDefine.SceneType.TutorialMovie,
			AppDefine.SceneType.TutorialResourceDownload,
			AppDefine.SceneType.TutorialCharacterSelection
		};
		private AppDefine.SceneType[] movieSceneList =
		{
			AppDefine.SceneType.TutorialMovie,
			AppDefine.SceneType.GuildTutorialMovie,
			AppDefine.SceneType.GuildBoxGachaOP
		};
		/// <summary>
		/// If any of these scenes is loaded, CheckScenes stops at once and does no duplicate
		/// checking.
		/// </summary>
		private AppDefine.SceneType[] coreSceneList =
		{
			AppDefine.SceneType.CleanController,
			AppDefine.SceneType.QuestBattleController,
			AppDefine.SceneType.QuestTutorialController,
			AppDefine.SceneType.GvgBattleController
		};

		private BackType viewBackType = BackType.Default;

		/// <summary>
		/// Matched by exact runtime type through GetType, so a subclass of one of these controllers
		/// does not trigger the header GvG refresh.
		/// </summary>
		private List<Type> availableUpdateControllerTypes = new List<Type>
		{
			typeof(Alice.Controller.MyPage.MyPageController),
			typeof(GuildConfigurationController),
			typeof(GuildTopController),
			typeof(NotAffiliationGuildController),
			typeof(Alice.Controller.GvgOutBattle.GvgResultController)
		};
		
		/// <summary>
		/// 全てのコントローラーを無効にして、指定したコントローラーを有効にします
		/// </summary>
		protected void SwitchController<T>() where T : BaseController
		{
			// Disables every BaseController on this GameObject, then enables the T component and
			// makes it the static instance; T must be on the same GameObject, otherwise
			// GetComponent returns null and setting enabled throws.
			GetComponents<BaseController>().ForEach(c => c.enabled = false);
			BaseController controller = this.GetComponent<T>();
			controller.enabled = true;
			BaseController.instance = controller;
		}
		
		/// <summary>
		/// Overriding this to false stops Awake from starting the transition-in, leaving the
		/// subclass to call StartTransitionInAnimation or its WhenAnimationFinished variant itself.
		/// </summary>
		protected virtual bool IsAutoTransition { get { return true; } }
		/// <summary>
		/// Read once by LoadCommonScene after the Common scene is loaded, so setting it later does
		/// not reinitialise the back button.
		/// </summary>
		protected virtual BackType ViewBackType
		{
			get
			{
				return viewBackType;
			}
			set
			{
				viewBackType = value;
			}
		}
		/// <summary>
		/// These flags are applied in LoadCommonScene, or in Awake for IsPlayBgmCommon, each time a
		/// page starts; subclasses override them to hide UI parts or keep the screen awake.
		/// </summary>
		protected virtual bool IsViewHeader { get { return true; } }
		protected virtual bool IsViewFooter { get { return true; } }
		protected virtual bool IsViewTransition { get { return true; } }
		protected virtual bool IsShowTouchParticle { get { return true; } }
		protected virtual bool IsNeverSleep { get { return false; } }
		protected virtual bool IsPlayBgmCommon { get { return true; } }

		protected static BaseController instance = null;

		/// <summary>
		/// Lazily falls back to FindObjectOfType when nothing has been set, which can return any
		/// active BaseController; the transition coroutines overwrite the field with the new page's
		/// controller.
		/// </summary>
		public static BaseController Instance
		{
			get
			{
				if (instance == null)
				{
					BaseController baseController = FindObjectOfType(typeof(BaseController)) as BaseController;
					if (baseController != null)
					{
						instance = baseController;
					}
				}

				return instance;
			}
		}

		/// <summary>
		/// Set by RefreshHeaderButton when the GvG button has already refreshed the header, so the
		/// next page's UpdateGuildButtonAndGvgButton skips one API call and then clears it.
		/// </summary>
		protected static bool isHeaderGvgButtonClicked = false;

		/// <summary>
		/// Static history shared by all pages; the last entry is the current page, and the entry
		/// before it is the back target.
		/// </summary>
		protected static List<QueueData> queueDatas = new List<QueueData>();

		/// <summary>
		/// True only after a generic TransitionSequence ran with non-null data;
		/// ResolveDuplicateScenesProblem then sends the player to My Page instead of simply
		/// reloading the scene.
		/// </summary>
		private static bool isSceneWithData = false;
		
		/// <summary>
		/// Order matters: animators must be fetched before StartTransitionInAnimation, and popupMap
		/// must be built before OnSetCommonPopup so its names can be filtered out.
		/// </summary>
		protected virtual void Awake()
		{
			// Time.timeScale is global, so a value left by the previous scene would otherwise
			// carry over.
			Time.timeScale = 1f;
			if (IsPlayBgmCommon)
			{
				BgmManager.PlayCommon();
			}

			// Waits TransitionTime first so the previous scene's assets are already unreferenced
			// when UnloadUnusedAssets runs.
			StartCoroutine(UnloadResources());
			
			if (pageParts != null)
			{
				pagePartsAnimator = pageParts.GetComponent<Animator>();
			}

			if (frontSpriteParts != null)
			{
				frontSpritePartsAnimator = frontSpriteParts.GetComponent<Animator>();
			}

			if (IsAutoTransition)
			{
				StartTransitionInAnimation();
			}

			var scene = SceneManager.GetActiveScene();
			Debug.Log(scene.name);
			// Seeds the history with the current scene when a page is the first one started, so
			// back has an entry to pop; Login is never recorded.
			if (queueDatas.Count == 0)
			{
				var activeScene = SceneManager.GetActiveScene();
				if (activeScene.name != "Login")
				{
					queueDatas.Add(new QueueData(SceneManager.GetActiveScene().name, new BaseInitialData()));
				}
			}
			
			StartCoroutine(LoadCommonScene());
			
			if (popupParts != null)
			{
				popupList = popupParts.GetComponent<PopupList>();
				if (popupList != null)
				{
					CreatePopupMap();
				}
			}

			// Registers the globally declared common popups for this page; names already in
			// popupMap are skipped inside OnSetCommonPopup.
			if (!CollectionUtil.IsNullOrEmpty(CommonPopupList.PopupNames))
			{
				OnSetCommonPopup(CommonPopupList.PopupNames);
			}

			if (SingletonMonoBehaviour<EventMaskCanvas>.Instance != null)
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAll();
			}

			// In the editor, a page started without a login redirects to Login and asks it to
			// return here afterwards.
			if (PlatformUtil.IsEditor() && AppDefine.IsRequiredLoginInEditor())
			{
				LoginAndBackScene();
			}
		}

		/// <summary>
		/// Delays the unload so it runs after the transition time instead of during scene start.
		/// </summary>
		IEnumerator UnloadResources()
		{
			yield return new WaitForSeconds(TransitionTime);
			Resources.UnloadUnusedAssets();
		}
		
		/// <summary>
		/// Hides the transition mask TransitionTime after the in-animation starts and checks for
		/// duplicated scenes first; it does nothing when no EventMaskCanvas exists yet.
		/// </summary>
		private IEnumerator MakeNextTransitionScene()
		{
			if (SingletonMonoBehaviour<EventMaskCanvas>.Instance == null)
			{
				yield break;
			}
			yield return new WaitForSeconds(TransitionTime);
			CheckScenes();
			// マスク解除
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
		}

		/// <summary>
		/// Counts the loaded scenes by kind. Example: Mypage, Common and GuildTop give 2
		/// non-additional scenes, above the limit of 1; Mypage, Common, CardDetail and
		/// CharacterDetail give 3 additional scenes, above 2. Either case calls
		/// ResolveDuplicateScenesProblem.
		/// </summary>
		private void CheckScenes()
		{
			bool hasTutorialScene = false;
			if (SceneManager.sceneCount == 0)
			{
				return;
			}

			int coreScenesCount = 0;
			int additionalScenesCount = 0;
			
			var sceneCount = SceneManager.sceneCount;
			for (int i = 0; i < sceneCount; i++)
			{
				Scene scene = SceneManager.GetSceneAt(i);
				if (IsCoreScene(scene.name))
				{
					return;
				}

				if (!IsAdditionalScene(scene.name))
				{
					coreScenesCount++;
				}
				else
				{
					additionalScenesCount++;
				}

				// Any tutorial or movie scene among the loaded ones forces the return to Login
				// during the fix-up.
				hasTutorialScene = hasTutorialScene || IsTutorialScene(scene.name) || IsMovieScene(scene.name);
			}

			bool nonAdditionalSceneProblem = coreScenesCount > maximumSceneAuthorized;
			bool additionalSceneProblem = additionalScenesCount > maximumAdditionalSceneAuthorized;
			bool sceneProblem = nonAdditionalSceneProblem || additionalSceneProblem;
			if (sceneProblem)
			{
				ResolveDuplicateScenesProblem(hasTutorialScene);
			}
		}

		/// <summary>
		/// Three outcomes: a tutorial or movie scene is loaded, so a popup returns to Login; the
		/// page was opened with data, so a popup returns to My Page; otherwise the current scene is
		/// reloaded. Both popup paths clear isSceneWithData first.
		/// </summary>
		private void ResolveDuplicateScenesProblem(bool mustReturnToLoginScene)
		{
			if (mustReturnToLoginScene)
			{
				isSceneWithData = false;
				OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("發生問題。\n回到首頁。", () => OnTransitionSceneStart(AppDefine.SceneType.Login, false)));
			}
			else if (isSceneWithData)
			{
				isSceneWithData = false;
				OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("發生問題。\n回到我的頁面。", () => OnTransitionSceneStart(AppDefine.SceneType.Mypage, false)));
			}
			else
			{
				// Single-mode load of this page's own scene, which unloads every other loaded
				// scene, Common included.
				SceneManager.LoadScene(gameObject.scene.name);
			}
		}

		/// <summary>
		/// Polls every 0.1 s until each non-null animator is in its TransitionIn state with
		/// normalizedTime of at least 1, which means the clip has played once; with both animators
		/// missing the loop is skipped and the mask is hidden at once.
		/// </summary>
		private IEnumerator MakeNextTransitionSceneWhenAnimationFinished()
		{
			if (SingletonMonoBehaviour<EventMaskCanvas>.Instance == null)
			{
				yield break;
			}
			bool isPagePartsAnimeFinished = false;
			bool isFrontSpritePartsAnimeFinished = false;
			if (pagePartsAnimator == null)
			{
				isPagePartsAnimeFinished = true;
			}
			if (frontSpritePartsAnimator == null)
			{
				isFrontSpritePartsAnimeFinished = true;
			}
			
			while (!isPagePartsAnimeFinished || !isFrontSpritePartsAnimeFinished)
			{
				if (pagePartsAnimator != null)
				{
					AnimatorStateInfo pagePartsAnimatorStateInfo = pagePartsAnimator.GetCurrentAnimatorStateInfo(0);
					if (!isPagePartsAnimeFinished && 
				    	pagePartsAnimatorStateInfo.IsName("TransitionIn") &&
				    	pagePartsAnimatorStateInfo.normalizedTime >= 1f)
					{
						isPagePartsAnimeFinished = true;
					}
				}

				if (frontSpritePartsAnimator != null)
				{
					AnimatorStateInfo frontSpritePartsAnimatorStateInfo = frontSpritePartsAnimator.GetCurrentAnimatorStateInfo(0);
					if (!isFrontSpritePartsAnimeFinished &&
					    frontSpritePartsAnimatorStateInfo.IsName("TransitionIn") &&
					    frontSpritePartsAnimatorStateInfo.normalizedTime >= 1f)
					{
						isFrontSpritePartsAnimeFinished = true;
					}
				}
				yield return new WaitForSeconds(0.1f);
			}

			if (isPagePartsAnimeFinished && isFrontSpritePartsAnimeFinished)
			{
				// マスク解除
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
			}
		}

		/// <summary>
		/// Does nothing on a page's first enable because isAliveScene is still false; it only runs
		/// when a page hidden by an alive transition is shown again.
		/// </summary>
		protected virtual void OnEnable()
		{
			if (!isAliveScene)
			{
				return;
			}
			// Clears the alive flag on the next frame rather than now, so it is still true for the
			// rest of this frame.
			StartCoroutine(ResetAliveScene());

			if (sceneCanvasRoot != null)
			{
				sceneCanvasRoot.SetActive(true);
			}
			
			if (sceneCameraRoot != null)
			{
				sceneCameraRoot.SetActive(true);
			}

			if (frontSpriteParts != null)
			{
				frontSpriteParts.SetActive(true);
			}

			// Both animator bools are reset to false first, so setting TransitionIn back to true
			// in StartTransitionInAnimation is seen as a new change.
			if (pagePartsAnimator != null)
			{
				pagePartsAnimator.SetBool("TransitionIn", false);
			}

			if (frontSpritePartsAnimator != null)
			{
				frontSpritePartsAnimator.SetBool("TransitionIn", false);
			}
			
			if (pagePartsAnimator != null)
			{
				pagePartsAnimator.SetBool("TransitionOut", false);
			}

			if (frontSpritePartsAnimator != null)
			{
				frontSpritePartsAnimator.SetBool("TransitionOut", false);
			}

			StartTransitionInAnimation();

			// マスク解除
			if (SingletonMonoBehaviour<EventMaskCanvas>.Instance != null)
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
			}
		}

		/// <summary>
		/// Yields one frame before clearing isAliveScene.
		/// </summary>
		public IEnumerator ResetAliveScene()
		{
			yield return null;
			isAliveScene = false;
		}

		/// <summary>
		/// Create the popup map for Instantiating PopupView.
		/// </summary>
		private void CreatePopupMap()
		{
			// Starts at -1 so the pre-increment gives the first popup index 0; popups A, B and C
			// map to 0, 1 and 2. A duplicate GameObject name makes Dictionary.Add throw
			// ArgumentException.
			var i = -1;
			foreach (PopupView popup in popupList.PagePopupList())
			{
				popupMap.Add(popup.gameObject.name, ++i);
			}
		}

		/// <summary>
		/// Waits one frame, sets the sleep mode, loads the Common scene additively when it is
		/// missing and waits until it is loaded, because the header, footer, back, transition and
		/// touch-particle singletons configured below live in that scene.
		/// </summary>
		public IEnumerator LoadCommonScene()
		{
			yield return null;
			if (IsNeverSleep)
			{
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
			}
			else
			{
				Screen.sleepTimeout = SleepTimeout.SystemSetting;
			}
			
			// CommonSceneをAdditiveしていなかったらAdditiveする
			if (!SceneManager.GetSceneByName(AppDefine.SceneType.Common.ToString()).isLoaded)
			{
				SceneManager.LoadScene(AppDefine.SceneType.Common.ToString(), LoadSceneMode.Additive);
			}
			// Also covers the case where the scene was already loaded, because then the predicate
			// is true at once.
			yield return new WaitUntil(()=> SceneManager.GetSceneByName(AppDefine.SceneType.Common.ToString()).isLoaded);

			// Takes the per-instance hideHeaderFooter field, which is separate from the
			// IsViewHeader and IsViewFooter properties.
			FitHeaderFooter.ControlFit(this.hideHeaderFooter);
			// バックボタンの初期化
			SingletonMonoBehaviour<Alice.View.Common.Back.BackCanvas>.Instance.Init(ViewBackType);
			// ヘッダーの表示・非表示の設定
			SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetActive(IsViewHeader);
			// フッターの表示・非表示の設定
			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.SetActive(IsViewFooter);
			// トランジションの表示・非表示の設定
			SingletonMonoBehaviour<Alice.View.Common.Transition.TransitionCanvas>.Instance.SetActive(IsViewTransition);
			// フッターの状態更新
			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.UpdateFooter();
			// TouchParticle表示非表示
			SingletonMonoBehaviour<TouchParticleControllerExtension>.Instance.SetActiveTouchParticle(IsShowTouchParticle);
			// ヘッダー更新
			StartCoroutine(AsyncUpdateHeader());
			// Makes this page's scene active again after the Common scene load, so new objects are
			// created in the page and not in Common.
			SceneManager.SetActiveScene(gameObject.scene);
		}

		/// <summary>
		/// Skipped on pages with no header; otherwise it refreshes the currency display and the
		/// guild or GvG buttons.
		/// </summary>
		protected IEnumerator AsyncUpdateHeader()
		{
			if (!IsViewHeader)
			{
				yield break;
			}

			UpdateCrystalAndGold();
			UpdateGuildButtonAndGvgButton();
		}

		/// <summary>
		/// Sends CoinMgr.coinAll to the header's crystal display.
		/// </summary>
		protected void UpdateCoin()
		{
			SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetCrystal(AriesSingleton<AG.Model.CoinMgr>.Instance.coinAll);
		}

		/// <summary>
		/// Leaves the header unchanged while no own user model is stored.
		/// </summary>
		protected void UpdateCrystalAndGold()
		{
			UserModel userModel = AriesSingleton<UserModelRepository>.Instance.GetOwn();
			if (userModel == null)
			{
				return;
			}
			SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetupCrystalAndGold(userModel);
		}

		/// <summary>
		/// Calls the GvG view API only on the listed controller types and only when the GvG button
		/// did not just refresh the header; API errors are ignored, and the flag is reset in every
		/// case.
		/// </summary>
		protected void UpdateGuildButtonAndGvgButton()
		{
			Type type = GetType();
			if (availableUpdateControllerTypes.Contains(type) && isHeaderGvgButtonClicked == false)
			{
				GvgOutBattleApi.GetGvgViewParams(
					(GetGvgViewParamsRes res) => { SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetupHeaderButton(res); },
					(IEnumerable<TelvonexResError> error) => { return; });
			}
			isHeaderGvgButtonClicked = false;	// リセットする
		}

		/// <summary>
		/// When not logged in and not already on Login, tells LoginMenuController to log in
		/// automatically and return to this scene, loads Login in single mode and removes this
		/// controller component.
		/// </summary>
		private void LoginAndBackScene()
		{
			if (!RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.Model.Login.LoginModel>.Instance.LoggedIn)
			{
				Scene activeScene = SceneManager.GetActiveScene();
				if (activeScene.name != AppDefine.SceneType.Login.ToString())
				{
					Alice.Controller.Login.LoginMenuController.isAutoLogin = true;
					Alice.Controller.Login.LoginMenuController.directSceneName = gameObject.scene.name;
					UnityEngine.SceneManagement.SceneManager.LoadScene(AppDefine.SceneType.Login.ToString());
					UnityEngine.Object.Destroy(this);
					return;
				}
			}
		}
		
		/// <summary>
		/// シーン切り替えがない「AddScene」に使われます
		/// </summary>
		/// <param name="sceneName"></param>
		/// <param name="callback"></param>
		public virtual void OnAddSceneStart(string sceneName, Action callback)
		{
			// Plain additive load with no mask, animation, history entry or unloading of the
			// current scene.
			StartCoroutine(AddSequence(sceneName, callback));
		}

		/// <summary>
		/// The callback runs after the additive load has finished.
		/// </summary>
		protected IEnumerator AddSequence(string sceneName, Action callback = null)
		{
			yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// Override point for start data; the generic and alive transition coroutines call it on
		/// the new controller after its scene has loaded.
		/// </summary>
		public virtual void Initialize(BaseInitialData data)
		{
			
		}

		/// <summary>
		/// Replaces the data of the current history entry so a later back transition reopens this
		/// page with it; it throws on an empty history because Last has no element.
		/// </summary>
		protected void UpdateCurrentInitialData(BaseInitialData data)
		{
			queueDatas.Last().initial = data;
		}

		/// <summary>
		/// Drops the current page from the history; Last throws when the history is empty.
		/// </summary>
		protected void RemoveCurrentQueueData()
		{
			queueDatas.Remove(queueDatas.Last());
		}

		/// <summary>
		/// Example: history Mypage, QuestMenu, QuestAreaMenu gives QuestMenu; with one entry or
		/// none it gives the default Mypage.
		/// </summary>
		protected string GetBackScene()
		{
			if (queueDatas.Count < 2)
			{
				return defaultScene;
			}
			return queueDatas.ElementAt(queueDatas.Count - 2).scene;
		}

		/// <summary>
		/// Every OnTransitionSceneStart overload and the alive transition run through this: it
		/// leaves each entered chat room, stops message polling, closes the ReflectorConnector and
		/// only then invokes the transition.
		/// </summary>
		protected IEnumerator CleanUpChatForTransition(Action transition)
		{
			if (chatExtension != null && chatExtension.chat != null)
			{
				foreach(ChatRoom r in chatExtension.chat.EnteredRoomList){
					chatExtension.chat.ExitRoom(r.roomId, room => {});
				}
			}

			// The local is already true, so the wait below never blocks on the room-exit
			// callbacks.
			bool promiseClearer = true;
			yield return new WaitUntil(() => promiseClearer);
			if (chatExtension != null)
			{
				chatExtension.StopNewMessagePolling();
			}
			RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
			transition();
		}
		
		/// <summary>
		/// Stops all voices and shows the transition mask before running the given sequence;
		/// subclasses can override it.
		/// </summary>
		public virtual void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.StopVoiceAll();
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Transition,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			StartCoroutine(transitionSequence);
		}

		/// <summary>
		/// Defaults to an additive load; ResolveDuplicateScenesProblem and the GvG battle path pass
		/// false to replace every loaded scene.
		/// </summary>
		public virtual void OnTransitionSceneStart(AppDefine.SceneType sceneType, bool isAdditive = true)
		{
			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.DisableFooterBetweenTransition();
			var sceneName = sceneType.ToString();
			var transitionSequence = TransitionSequence(sceneName, isAdditive, TransitionTime);
			StartCoroutine(CleanUpChatForTransition(() => PreTransitionSequence(sceneName, transitionSequence)));
		}
		
		public virtual void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
		{
			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.DisableFooterBetweenTransition();
			var transitionSequence = TransitionSequence(sceneName, isAdditive, TransitionTime);
			StartCoroutine(CleanUpChatForTransition(() => PreTransitionSequence(sceneName, transitionSequence)));
		}

		/// <summary>
		/// Same as the overloads above, except that callback runs after the new scene has loaded.
		/// </summary>
		public virtual void OnTransitionSceneStart(string sceneName, bool isAdditive, Action callback)
		{
			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.DisableFooterBetweenTransition();
			var transitionSequence = TransitionSequence(sceneName, isAdditive, callback, TransitionTime);
			StartCoroutine(CleanUpChatForTransition(() => PreTransitionSequence(sceneName, transitionSequence)));
		}

		/// <summary>
		/// When AppConfig.ts is set and the target is the TutorialMovie scene, the movie scene is
		/// never loaded and onloadMovie jumps straight to the movie's follow-up.
		/// </summary>
		public virtual void OnTransitionSceneStart<ControllerType>(string sceneName, BaseInitialData data = null, Action callback = null, float time = 0.3f) where ControllerType : BaseController, ITransitionInitialize
		{
			if (AppConfig.ts && AppDefine.SceneType.TutorialMovie.ToString() == sceneName)
			{
				onloadMovie(data);
				return;
			}

			SingletonMonoBehaviour<Alice.View.Common.Footer.FooterCanvas>.Instance.DisableFooterBetweenTransition();
			var transitionSequence = TransitionSequence<ControllerType>(sceneName, data, callback, time);
			StartCoroutine(CleanUpChatForTransition(() => PreTransitionSequence(sceneName, transitionSequence)));
		}

		/// <summary>
		/// data must be a TutorialMovieController.InitialData; the as-cast gives null otherwise,
		/// and reading moviePattern then throws. The pattern decides the next scene, and some
		/// patterns only run the fade.
		/// </summary>
		private void onloadMovie(BaseInitialData data)
		{
			TutorialMovieController.InitialData tutorialMovieControllerData = data as TutorialMovieController.InitialData;
			// Character selection is added with a fade once it has loaded.
			if (tutorialMovieControllerData.moviePattern == MoviePattern.pattern1)
			{
				OnTransitionSceneStart(AppDefine.SceneType.TutorialCharacterSelection.ToString(), true, () =>
				{
					SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
				});
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.pattern2)
			{
				// Goes to My Page in its Clean tutorial mode, with a fade after loading.
				Alice.Controller.MyPage.MyPageController.InitialData myPageControllerData = new Alice.Controller.MyPage.MyPageController.InitialData()
				{
					myPageTutorialType = Alice.Controller.MyPage.MyPageController.MyPageTutorialType.Clean
				};
				OnTransitionSceneStart<Alice.Controller.MyPage.MyPageController>(AppDefine.SceneType.Mypage.ToString(), myPageControllerData, () =>
				{
					SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
				}, BaseController.TransitionTime);
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGTutorialOP1)
			{
				// With follow-up data the GvG mini tutorial is marked finished before going to the
				// guild top; without it the guild tutorial movie scene is loaded.
				if (tutorialMovieControllerData.initialDataObj != null)
				{
					MiniTutorialControllerExtension.FinishMiniTutorialByType(MiniTutorialType.GvgTutorial, () =>
					{
						OnTransitionSceneStart(AppDefine.SceneType.GuildTop.ToString(), true, () =>
						{
							SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
						});
					});
				}
				else
				{
					OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
					{
						SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
					});
				}
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGTutorialMovie1)
			{
				// This and the other movie-only patterns below just run the fade, with no
				// transition.
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGTutorialMovie2)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGTutorialMovie3)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGTutorialMovie4)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.GvGWinMovie)
			{
				// Transitions only when the follow-up data is present; it must be
				// GvgResultController.InitialData or the cast throws.
				if (tutorialMovieControllerData.initialDataObj != null)
				{
					OnTransitionSceneStart<Alice.Controller.GvgOutBattle.GvgResultController>(AppDefine.SceneType.GvgResult.ToString(), (Alice.Controller.GvgOutBattle.GvgResultController.InitialData)tutorialMovieControllerData.initialDataObj, () =>
					{
						SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
					}, BaseController.TransitionTime);
				}
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.QuestHatredMovie)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.QuestRealMovie)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.QuestRealIntroductionMovie)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
			else if (tutorialMovieControllerData.moviePattern == MoviePattern.QuestResultReal0410Movie)
			{
				SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
			}
		}
		
		// for debug.
		[System.Diagnostics.Conditional("ARIES_DEVELOPMENT_BUILD")]
		void dispatchDebugSceneChange(string sceneName) {
		}
		
		/// <summary>
		/// Unlike OnTransitionSceneStart, this does not disable the footer and adds no history
		/// entry, because the current page is kept alive under the new one.
		/// </summary>
		public virtual void OnAliveTransitionSceneStart<ControllerType>(string sceneName, BaseInitialData data, float time = 0.3f) where ControllerType : BaseController, ITransitionInitialize
		{
			if (AppConfig.ts && AppDefine.SceneType.TutorialMovie.ToString() == sceneName)
			{
				onloadMovie(data);
				return;
			}

			var transitionSequence = AliveTransitionSequence<ControllerType>(sceneName, data, time);
			StartCoroutine(CleanUpChatForTransition(() => PreTransitionSequence(sceneName, transitionSequence)));
		}

		/// <summary>
		/// Pops the current page, drops blacklisted scenes and reopens the last remaining entry
		/// with its stored data, passing queue false so it is not recorded twice. Example: Mypage,
		/// QuestMenu, test, QuestAreaMenu gives QuestMenu. This path calls PreTransitionSequence
		/// directly and skips the chat clean-up.
		/// </summary>
		public virtual void OnTransitionSceneBackStart(bool isAdditive)
		{
			isSceneWithData = false;
			if (queueDatas.Count > 0)
			{
				queueDatas.RemoveAt(queueDatas.Count - 1);
			}

			// Builds a new list, so references to the old list are no longer the history.
			queueDatas = queueDatas.Where(x => !sceneBlackList.Any(y => y == x.scene)).ToList();
			
			string sceneName;
			BaseInitialData data;
			if (queueDatas.Count > 0)
			{
				sceneName = queueDatas.LastOrDefault().scene;
				data = queueDatas.LastOrDefault().initial;
			}
			else
			{
				sceneName = defaultScene;
				data = new BaseInitialData();
				queueDatas.Add(new QueueData(sceneName, data));
			}

			// The generic sequence always loads additively, whatever isAdditive was passed.
			var transitionSequence = TransitionSequence<BaseController>(sceneName, data, null, TransitionTime, false);
			PreTransitionSequence(sceneName, transitionSequence);
		}

		/// <summary>
		/// Records the scene with empty data, plays the out-animation and preloads the scene,
		/// holding its activation for the given time so the animation can finish. It then unloads
		/// this page and any alive page.
		/// </summary>
		protected IEnumerator TransitionSequence(string sceneName, bool isAdditive = true, float time = 0.3f)
		{
			isSceneWithData = false;
			if (String.IsNullOrEmpty(sceneName))
			{
				yield break;
			}
			
			// マスク
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Transition,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			queueDatas.Add(new QueueData(sceneName, new BaseInitialData()));
			if (queueDatas.Count > queueMaxNum)
			{
				queueDatas.RemoveAt(0);
			}
			
			StartTransitionOutAnimation();

			var loadSceneMode = isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single;

			AsyncOperation asyncOp = SceneManager.LoadSceneAsync(sceneName, loadSceneMode);
			// With activation held back, the load stops short of completion until it is set true
			// again after the wait.
			asyncOp.allowSceneActivation = false;
			yield return new WaitForSeconds(time);
			asyncOp.allowSceneActivation = true;
			yield return asyncOp;
			// Unloads by build index, so the page scene must be in the build settings.
			SceneManager.UnloadScene(gameObject.scene.buildIndex);
			if (aliveSceneObj != null)
			{
				SceneManager.UnloadScene(aliveSceneObj.scene.buildIndex);
			}
			// The new page's controller becomes the instance, as in the scene change with initial data.
			BaseController.instance = SceneManager.GetSceneByName(sceneName).GetRootGameObjects().Select(root => root.GetComponentInChildren<BaseController>()).FirstOrDefault(controller => controller != null);
		}
		
		/// <summary>
		/// Same steps as the overload above, except that callback runs last, after instance has
		/// been set.
		/// </summary>
		protected IEnumerator TransitionSequence(string sceneName, bool isAdditive, Action callback, float time = 0.3f)
		{
			isSceneWithData = false;
			if (String.IsNullOrEmpty(sceneName))
			{
				yield break;
			}
			
			// マスク
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Transition,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			queueDatas.Add(new QueueData(sceneName, new BaseInitialData()));
			if (queueDatas.Count > queueMaxNum)
			{
				queueDatas.RemoveAt(0);
			}
			
			StartTransitionOutAnimation();

			var loadSceneMode = isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single;

			AsyncOperation asyncOp = SceneManager.LoadSceneAsync(sceneName, loadSceneMode);
			asyncOp.allowSceneActivation = false;
			yield return new WaitForSeconds(time);
			asyncOp.allowSceneActivation = true;
			yield return asyncOp;
			SceneManager.UnloadScene(gameObject.scene.buildIndex);
			if (aliveSceneObj != null)
			{
				SceneManager.UnloadScene(aliveSceneObj.scene.buildIndex);
			}
			// The new page's controller becomes the instance, as in the scene change with initial data.
			BaseController.instance = SceneManager.GetSceneByName(sceneName).GetRootGameObjects().Select(root => root.GetComponentInChildren<BaseController>()).FirstOrDefault(controller => controller != null);

			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// Always loads additively and records the given data unless queue is false. When leaving
		/// the quest battle controller it also unloads the play and UI scenes. Non-null data marks
		/// isSceneWithData and is passed to the new controller's Initialize before callback runs.
		/// </summary>
		protected virtual IEnumerator TransitionSequence<ControllerType>(string sceneName, BaseInitialData data, Action callback, float time = 0.3f, bool queue = true) where ControllerType : BaseController, ITransitionInitialize
		{
			isSceneWithData = false;
			if(String.IsNullOrEmpty(sceneName))
			{
				yield break;
			}

			// マスク
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Transition,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			if (queue)
			{
				queueDatas.Add(new QueueData(sceneName, data));
				if (queueDatas.Count > queueMaxNum)
				{
					queueDatas.RemoveAt(0);
				}
			}
			
			StartTransitionOutAnimation();

			AsyncOperation asyncOp = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			asyncOp.allowSceneActivation = false;
			yield return new WaitForSeconds(time);
			asyncOp.allowSceneActivation = true;
			yield return asyncOp;
			// The battle controller loads its play and UI scenes separately, so they must be
			// unloaded by name together with it.
			var currentScene = gameObject.scene;
			if (currentScene.name == AppDefine.SceneType.QuestBattleController.ToString())
			{
				SceneManager.UnloadScene(AppDefine.SceneType.QuestBattlePlay.ToString());
				SceneManager.UnloadScene(AppDefine.SceneType.QuestBattleUI.ToString());
			}
			SceneManager.UnloadScene(gameObject.scene.buildIndex);
			if (aliveSceneObj != null)
			{
				SceneManager.UnloadScene(aliveSceneObj.scene.buildIndex);
			}
			
			// FindObjectOfType needs an active ControllerType in the loaded scenes; a null result
			// makes Initialize throw.
			if (data != null)
			{
				isSceneWithData = true;
				ControllerType newController = FindObjectOfType(typeof(ControllerType)) as ControllerType;
				// The new controller becomes the instance, as in AliveTransitionSequence: the lookup
				// by type alone could find the Common scene's controller first.
				BaseController.instance = newController;
				newController.Initialize(data);
			}

			if (callback != null)
			{
				callback();
			}
		}
		
		/// <summary>
		/// Opens a detail page over the current one without unloading it or touching the history.
		/// The wait runs before the load starts, so the out-animation plays first. The new scene is
		/// made active and initialised, then this page's roots, front sprites and own GameObject
		/// are deactivated and recorded as the alive scene.
		/// </summary>
		protected IEnumerator AliveTransitionSequence<ControllerType>(string sceneName, BaseInitialData data, float time = 0.3f, bool queue = true) where ControllerType : BaseController, ITransitionInitialize
		{
			if(String.IsNullOrEmpty(sceneName))
			{
				yield break;
			}
			
			// マスク
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Transition,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			StartTransitionOutAnimation();
			
			yield return new WaitForSeconds(time);

			// GameObject.Find only sees active objects, so the roots must still be active when
			// this runs.
			if (sceneCanvasRoot == null)
			{
				sceneCanvasRoot = GameObject.Find("SceneCanvasRoot");
			}
			
			if (sceneCameraRoot == null)
			{
				sceneCameraRoot = GameObject.Find("SceneCameraRoot");
			}
			
			AsyncOperation asyncOp = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
			yield return asyncOp;
			SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
			
			// The first active ControllerType becomes the instance; if none exists the result is
			// null and the next line throws.
			ControllerType newController = FindObjectOfType(typeof(ControllerType)) as ControllerType;
			BaseController.instance = newController.GetComponent<BaseController>();
			if (data != null)
			{
				newController.Initialize(data);
			}
			
			aliveSceneObj = gameObject;
			isAliveScene = true;
			
			if (sceneCanvasRoot != null)
			{
				sceneCanvasRoot.SetActive(false);
			}
			
			if (sceneCameraRoot != null)
			{
				sceneCameraRoot.SetActive(false);
			}
			
			if (frontSpriteParts != null)
			{
				frontSpriteParts.SetActive(false);
			}
			// Deactivating this object disables the controller; when it is activated again,
			// OnEnable sees isAliveScene and replays the transition-in.
			aliveSceneObj.SetActive(false);
		}

		/// <summary>
		/// Empty hook with state names that subclasses can override.
		/// </summary>
		virtual protected void OnEnterState(string previousStateName, string currentStateName)
		{
			
		}

		#region
		/// <summary>
		/// Empty animator state callbacks for subclasses to override.
		/// </summary>
		public virtual void OnEnterState(Animator animator, AnimatorStateInfo state, int layer) {}
		public virtual void OnExitState(Animator animator, AnimatorStateInfo state, int layer) {}
		#endregion
		
		/// <summary>
		/// Returns the first enum member whose name matches the current state. Example: with
		/// members Idle and Open and a state named Open, it returns Open. With no match, or when T
		/// is not an enum, it returns default(T), the zero value.
		/// </summary>
		public T AnimatorStateInfoToEnum<T>(AnimatorStateInfo state) where T : struct, IConvertible
		{
			if (false == typeof(T).IsEnum)
			{
				Debug.Log("ジェネリクスパラメーターがEnum以外です");
				return default(T);
			}

			T result = Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(e => state.IsName(e.ToString()));
			return result;
		}
		
		/// <summary>
		/// Subscribes on every ObservableStateMachineTrigger of the target's Animator, so the
		/// callback fires on each entry into the named state, once per trigger behaviour.
		/// </summary>
		protected void SetAnimationEnterCallBack(GameObject target, string state, Action callback)
		{
			target.GetComponent<Animator>().GetBehaviours<ObservableStateMachineTrigger>()
				.Select(x => x.OnStateEnterAsObservable().Where(y => y.StateInfo.IsName(state)))
				.ToList()
				.ForEach(x => { x.Subscribe(y => { callback(); }); });
		}

		/// <summary>
		/// Same as the enter version, but fires on each exit from the named state.
		/// </summary>
		protected void SetAnimationExitCallBack(GameObject target, string state, Action callback)
		{
			target.GetComponent<Animator>().GetBehaviours<ObservableStateMachineTrigger>()
				.Select(x => x.OnStateExitAsObservable().Where(y => y.StateInfo.IsName(state)))
				.ToList()
				.ForEach(x => { x.Subscribe(y => { callback(); }); });
		}
		
		/// <summary>
		/// Clears all masks and shows the popup mask, which the combined action removes once the
		/// popup signals completion. A name in commonPopupList wins over popupMap; an unknown name
		/// only logs a warning.
		/// </summary>
		public virtual void OnShowPopup(string pagePopupName, Action callback = null)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Popup,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			Action act = () =>
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup);
			};
			// act + callback yields act alone when callback is null; otherwise both run, act
			// first.
			if (commonPopupList.Contains(pagePopupName))
			{
				popupList.ShowCommon(pagePopupName, null, act + callback);
			}
			else if (popupMap.ContainsKey(pagePopupName))
			{
				popupList.Show(popupMap[pagePopupName], act + callback);
			}
			else
			{
				Debug.LogWarning("ポップアップは見つかりませんでした：" + pagePopupName, popupList.transform);
			}
		}

		/// <summary>
		/// Same lookup as the overload above, with data passed to the popup for setup.
		/// </summary>
		public virtual void OnShowPopup<T>(string pagePopupName, T data, Action callback = null)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Popup,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			Action act = () => { SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup); };
			if (commonPopupList.Contains(pagePopupName))
			{
				popupList.ShowCommon(pagePopupName, null, data, act + callback);
			}
			else if (popupMap.ContainsKey(pagePopupName))
			{
				popupList.Show(popupMap[pagePopupName], data, act + callback);
			}
			else
			{
				Debug.LogWarning("ポップアップは見つかりませんでした：" + pagePopupName, popupList.transform);
			}
		}
		
		/// <summary>
		/// Path overloads only serve common popups; page popups in popupMap are not looked up here.
		/// </summary>
		public virtual void OnShowPopup<T>(string pagePopupName, string path, T data, Action callback = null)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Popup,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			Action act = () => { SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup); };
			if (commonPopupList.Contains(pagePopupName))
			{
				popupList.ShowCommon(pagePopupName, path, data, act + callback);
			}
			else
			{
				Debug.LogWarning("ポップアップは見つかりませんでした：" + pagePopupName, popupList.transform);
			}
		}
		
		/// <summary>
		/// Same as the generic path overload, without data.
		/// </summary>
		public virtual void OnShowPopup(string pagePopupName, string path, Action callback)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideAllMasks();
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Popup,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			Action act = () => { SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup); };
			if (commonPopupList.Contains(pagePopupName))
			{
				popupList.ShowCommon(pagePopupName, path, act + callback);
			}
			else
			{
				Debug.LogWarning("ポップアップは見つかりませんでした：" + pagePopupName, popupList.transform);
			}
		}

		/// <summary>
		/// The chat top popup first leaves chat rooms and closes the connection before hiding; in
		/// every case the WebView mask is dropped at once, while the hide may still be running.
		/// </summary>
		public virtual void OnHidePopup(PopupView popupView, Action onComplete = null, IEnumerator parallelAsync = null)
		{
			if (chatExtension != null && popupView == chatExtension.normalChatTop)
			{
				StartCoroutine(PrepareHidePopup(() =>
											   HidePopup(popupView, onComplete, parallelAsync)));
			}
			else
			{
				HidePopup(popupView, onComplete, parallelAsync);
			}

			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.WebView);
		}

		/// <summary>
		/// Hides without the mask handling of HidePopup.
		/// </summary>
		public virtual void OnHidePopupImmediate(PopupView popupView)
		{
			popupList.HideImmediate(popupView);
		}

		/// <summary>
		/// Without parallel work, the popup mask blocks input until the hide animation's callback
		/// removes it and then calls onComplete.
		/// </summary>
		void HidePopup(PopupView popupView, Action onComplete = null, IEnumerator parallelAsync = null)
		{
			if (parallelAsync == null) {
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
					MaskType.Popup,
					Alice.Model.Mst.TipsMstModel.TipsType.Quest);

				Action act = () => { SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup); };
				popupList.Hide(popupView, act + onComplete);
			} else {
				HidePopupParallelAction(popupView, onComplete, parallelAsync);
			}
		}

		/// <summary>
		/// Only reached from OnHidePopup when chatExtension is set; it exits all entered rooms,
		/// stops polling and closes the ReflectorConnector before running hide.
		/// </summary>
		IEnumerator PrepareHidePopup(Action hide)
		{
			bool promiseClearer = false;
			if (chatExtension != null && chatExtension.chat != null)
			{
				foreach (ChatRoom r in chatExtension.chat.EnteredRoomList){
					chatExtension.chat.ExitRoom(r.roomId, room => {});
				}
			}
			promiseClearer = true;
			chatExtension.StopNewMessagePolling();
			yield return new WaitUntil(() => promiseClearer);
			RenvaNix.Core.Common.SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
			hide();
		}
		
		/// <summary>
		/// Hides the popup parallel.
		/// ポップアップを消す処理と並列で実行したい事がある場合に使用する
		/// </summary>
		/// <param name="popupView">Popup view.</param>
		/// <param name="onComplete">On complete.</param>
		/// <param name="parallelAsync">Parallel async.</param>
		void HidePopupParallelAction(PopupView popupView, Action onComplete, IEnumerator parallelAsync)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(
				MaskType.Popup,
				Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			// Both coroutines run as observables; the merged stream completes only after both
			// finish, and only then is the mask hidden and onComplete called. The error handler
			// does nothing, so on an error that completion path is not taken.
			UniRx.IObservable<Unit> otherAsync = WaitHidePopupAsync(popupView).ToObservable();
			UniRx.IObservable<Unit> paraAsync = parallelAsync.ToObservable();
			var merged = UniRx.Observable.Merge(otherAsync, paraAsync);
			merged.Subscribe(
				x => { },
				e => { },
				() =>
			{
				SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup);
				if (onComplete != null)
				{
					onComplete();
				}
			});
		}

		/// <summary>
		/// Turns the callback-based hide into a coroutine that ends when the hide finishes.
		/// </summary>
		IEnumerator WaitHidePopupAsync(PopupView popupView)
		{
			bool isFinished = false;
			popupList.Hide(popupView, () => { isFinished = true; });
			yield return new WaitUntil(() => isFinished);
		}

		/// <summary>
		/// エラーポップアップ表示処理
		/// </summary>
		/// <param name="res">Res.</param>
		public void OnShowErrorPopup(IEnumerable<TelvonexResError> res)
		{
			// An empty list shows nothing; otherwise the first error's ToString text is shown, and
			// a null list throws.
			if (res.Count() <= 0)
			{
				return;
			}

			TelvonexResError error = res.FirstOrDefault();
			if (error == null)
			{
				return;
			}
			
			OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(error.ToString()));
		}

		/// <summary>
		/// Shows the first error's reason rather than ToString, and runs okActkon when the popup is
		/// confirmed.
		/// </summary>
		public void OnShowErrorPopup(IEnumerable<TelvonexResError> res, Action okActkon)
		{
			OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(res.FirstOrDefault().reason, okActkon));
		}
		
		/// <summary>
		/// Single-error forms show the reason text in the common OK popup.
		/// </summary>
		public void OnShowErrorPopup(TelvonexResError res)
		{
			OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(res.reason));
		}

		public void OnShowErrorPopup(TelvonexResError res, Action okActkon)
		{
			OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData(res.reason, okActkon));
		}

		/// <summary>
		/// マスター情報が空の場合、ログインシーンに遷移する
		/// </summary>
		/// <param name="masterInfoToTest">Master info to test.</param>
		/// <typeparam name="T">The 1st type parameter.</typeparam>
		protected void CheckMasterInfo<T>(IEnumerable<T> masterInfoToTest)
		{
			// An empty or null master list clears the stored master-version summary records and
			// goes to Login.
			if (CollectionUtil.IsNullOrEmpty(masterInfoToTest))
			{
				Debug.LogWarning("マスターデータ取得失敗の為、ログインシーンに遷移する");
				AriesSingleton<Rdb>.Instance.DeleteAll<Alice.Data.MstVersionSummary.MstVersionSummaryRecord>();
				OnTransitionSceneStart(AppDefine.SceneType.Login);
			}
		}

		/// <summary>
		/// Sets TransitionIn on both animators and lifts the mask after a fixed TransitionTime,
		/// whatever the animation state.
		/// </summary>
		protected void StartTransitionInAnimation()
		{
			if (pagePartsAnimator != null)
			{
				pagePartsAnimator.SetBool("TransitionIn", true);
			}

			if (frontSpritePartsAnimator != null)
			{
				frontSpritePartsAnimator.SetBool("TransitionIn", true);
			}
			
			StartCoroutine(MakeNextTransitionScene());
		}

		/// <summary>
		/// Same trigger, but the mask is lifted only after both TransitionIn clips have actually
		/// finished.
		/// </summary>
		protected void StartTransitionInAnimationWhenAnimationFinished()
		{
			if (pagePartsAnimator != null)
			{
				pagePartsAnimator.SetBool("TransitionIn", true);
			}

			if (frontSpritePartsAnimator != null)
			{
				frontSpritePartsAnimator.SetBool("TransitionIn", true);
			}
			
			StartCoroutine(MakeNextTransitionSceneWhenAnimationFinished());
		}

		/// <summary>
		/// Only starts the out-animation; the TransitionSequence coroutines provide the wait before
		/// the next scene activates.
		/// </summary>
		protected void StartTransitionOutAnimation()
		{
			if (pagePartsAnimator != null)
			{
				pagePartsAnimator.SetBool("TransitionOut", true);
			}

			if (frontSpritePartsAnimator != null)
			{
				frontSpritePartsAnimator.SetBool("TransitionOut", true);
			}
		}

		/// <summary>
		/// Static: finds a DebugParts anywhere among the loaded scenes and shows it, if one exists.
		/// </summary>
		public static void ViewDebugTool()
		{
			DebugParts dp = FindObjectOfType<DebugParts>();
			if (dp != null)
			{
				dp.SetView();
			}
		}

		/// <summary>
		/// An empty argument checks this page's own scene; names are compared against the enum
		/// member names.
		/// </summary>
		public bool IsCoreScene(string sceneName = "")
		{
			if (String.IsNullOrEmpty(sceneName))
			{
				sceneName = this.gameObject.scene.name;
			}
			return (!CollectionUtil.IsNullOrEmpty(coreSceneList.Where(x => x.ToString() == sceneName)));
		}
		
		/// <summary>
		/// These helpers test membership by comparing enum member names with the scene name.
		/// </summary>
		bool IsAdditionalScene(string sceneName)
		{
			return (!CollectionUtil.IsNullOrEmpty(additionalSceneList.Where(x => x.ToString() == sceneName)));
		}

		bool IsTutorialScene(string sceneName)
		{
			return (!CollectionUtil.IsNullOrEmpty(tutorialSceneList.Where(x => x.ToString() == sceneName)));
		}
		
		bool IsMovieScene(string sceneName)
		{
			return (!CollectionUtil.IsNullOrEmpty(movieSceneList.Where(x => x.ToString() == sceneName)));
		}

		public void OnSetCommonPopup(string[] commonPopupViews)
		{
			if (popupParts == null || CollectionUtil.IsNullOrEmpty(commonPopupViews))
			{
				return;
			}

			// Example: popupMap holds CardDetailPopup and the input is CardDetailPopup and
			// CommonOKPopup, so only CommonOKPopup is added; names already present are not added
			// twice.
			string[] filteredCommonPopups = commonPopupViews.Where(x => !popupMap.Select(y => y.Key).Contains(x)).ToArray();
			foreach (string popupName in filteredCommonPopups)
			{
				if (!commonPopupList.Contains(popupName))
				{
					commonPopupList.Add(popupName);
				}
			}
			// Fetches PopupList again, so common popups work even when Awake found no PopupList
			// and popupMap stayed empty.
			popupList = popupParts.GetComponent<PopupList>();
		}
		
		/// <summary>
		/// Names not present are ignored by List.Remove.
		/// </summary>
		public void OnUnsetCommonPopup(string[] commonPopupViews)
		{
			if (CollectionUtil.IsNullOrEmpty(commonPopupViews))
			{
				return;
			}

			foreach (var popupName in commonPopupViews)
			{
				commonPopupList.Remove(popupName);
			}
		}
		
		/// <summary>
		/// Adds the chat extension only once, and never on scenes listed in ChatOffSceneType; there
		/// the method returns without showing chat. After initialisation it opens the chat top
		/// popup for the given user.
		/// </summary>
		protected void SetUpChatExtension(int targetUserId, string targetUserName)
		{
			if (chatExtension == null)
			{
				var sceneName = gameObject.scene.name;
				// Enum.IsDefined matches the scene name against the member names exactly, case
				// included.
				if (!System.Enum.IsDefined(typeof(AppDefine.ChatOffSceneType), sceneName))
				{
					chatExtension = this.gameObject.AddComponent<Alice.Controller.Chat.ChatControllerExtension>();
				}
			}

			if (chatExtension == null)
			{
				return;
			}

			chatExtension.Initialize(() =>
			{
				NormalChatPopupData pData = chatExtension.PopupInitData(targetUserId, targetUserName);
				OnShowPopup("NormalChatTopPopup", pData);
			});
		}
		
		public void OnClickFooterButton(FooterButtonType footerButtonType)
		{
			switch (footerButtonType)
			{
				case FooterButtonType.MyPage:
					break;
				case FooterButtonType.Quest:
					break;
				case FooterButtonType.Deck:
					break;
				case FooterButtonType.Merge:
					break;
				case FooterButtonType.Gacha:
					break;
				case FooterButtonType.Menu:
					break;
				case FooterButtonType.Chat:
					{
						SetUpChatExtension(0, null);
					}
					break;
			}
		}

		/// <summary>
		/// Lets other objects run a coroutine tied to this controller's lifetime.
		/// </summary>
		public void OnStartCoroutineFromController(IEnumerator coroutine)
		{
			StartCoroutine(coroutine);
		}

		/// <summary>
		/// Contact-us pages open in the external browser instead of the in-app web view popup.
		/// </summary>
		public void OnShowWebView(string pageWebViewName, string url = null)
		{
			if (url != null && url.Contains("web/contact_us"))
			{
				Application.OpenURL("https://www.support-site.example/service/");
				return;
			}
			OnShowPopup(pageWebViewName, new WebViewPopupParts.InitData(url));
			
		}
		
		/// <summary>
		/// A cardMstId of 0 is ignored. Weapon, protector and art cards open the card detail scene
		/// as an alive page over this one; other card types show the common detail popup.
		/// </summary>
		virtual public void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
			if (cardMstId == 0)
				return; //空がタップされたとか

			CardModel cardModel = AriesSingleton<CardModelRepository>.Instance.GetCardModel(cardMstId);

			if (cardModel.CardType == CardType.Weapon || cardModel.CardType == CardType.Protector || cardModel.CardType == CardType.Art)
			{
				Alice.Controller.Card.CardDetailController.InitialData controllerDetailData = new Alice.Controller.Card.CardDetailController.InitialData()
				{
					cardMstId = cardMstId,
					cardDataId = cardDataId,
					isAdditive = true
				};
				OnAliveTransitionSceneStart<Alice.Controller.Card.CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), controllerDetailData);
			}
			else
			{
				OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitData() { cardModel = cardModel });
			}
		}

		/// <summary>
		/// Clicking behaves the same as a long press.
		/// </summary>
		public virtual void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
			OnPressCard(cardMstId, cardDataId, view);
		}

		/// <summary>
		/// Press and click both open the character detail scene as an alive page, with the story
		/// shown; a null model is ignored.
		/// </summary>
		virtual public void OnPressCharacter(CharacterModel characterModel)
		{
			if (characterModel == null)
			{
				return;
			}
			Alice.Controller.Character.CharacterDetailController.InitialData data = new Alice.Controller.Character.CharacterDetailController.InitialData()
			{
				characterDataId = characterModel.CharacterDataId,
				characterMstId = characterModel.CharacterMstId,
				showStory = true
			};
			OnAliveTransitionSceneStart<Alice.Controller.Character.CharacterDetailController>(AppDefine.SceneType.CharacterDetail.ToString(), data);
		}

		virtual public void OnClickCharacter(CharacterModel characterModel)
		{
			if (characterModel == null)
			{
				return;
			}
			Alice.Controller.Character.CharacterDetailController.InitialData data = new Alice.Controller.Character.CharacterDetailController.InitialData()
			{
				characterDataId = characterModel.CharacterDataId,
				characterMstId = characterModel.CharacterMstId,
				showStory = true
			};
			OnAliveTransitionSceneStart<Alice.Controller.Character.CharacterDetailController>(AppDefine.SceneType.CharacterDetail.ToString(), data);
		}

		/// <summary>
		///     アイテムクリックはアイテム情報表示
		/// </summary>
		/// <param name="itemMstId"></param>
		public virtual void OnClickItem(int itemMstId)
		{
			// An id of 0 is ignored; otherwise the item model is fetched and shown in the common
			// detail popup.
			if (itemMstId == 0)
			{
				return;
			}
			ItemModel itemModel = AriesSingleton<ItemModelRepository>.Instance.GetByItemMstId(itemMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitItemData { itemModel = itemModel });
		}

		/// <summary>
		///     アイテム長押しはアイテム情報表示
		/// </summary>
		/// <param name="itemMstId"></param>
		public virtual void OnPressItem(int itemMstId)
		{
			// Long press shows the same popup as a click.
			if (itemMstId == 0)
			{
				return;
			}
			ItemModel itemModel = AriesSingleton<ItemModelRepository>.Instance.GetByItemMstId(itemMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitItemData { itemModel = itemModel });
		}

		public void OnClickUserTitle(int userTitleMstId)
		{
			// Title id 0 is ignored; both the click and press handlers show the title in the
			// common detail popup.
			if (userTitleMstId == 0)
			{
				return;
			}

			UserTitleMstModel userTitleMstModel = AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(userTitleMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitUserTitleMstData { userTitleMstModel = userTitleMstModel });
		}

		public void OnPressUserTitle(int userTitleMstId)
		{

			if (userTitleMstId == 0)
			{
				return;
			}

			UserTitleMstModel userTitleMstModel = AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(userTitleMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitUserTitleMstData { userTitleMstModel = userTitleMstModel });
		}

		public virtual void OnClickGuildTitle(int guildTitleMstId)
		{
			// Guild title id 0 is ignored; click and press show the same detail popup.
			if (guildTitleMstId == 0)
			{
				return;
			}

			Alice.Model.Guild.GuildTitleMstModel guildTitleMstModel = AriesSingleton<Alice.Model.Guild.GuildTitleMstModelRepository>.Instance.GetByGuildTitleMstId(guildTitleMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitGuildTitleMstData { guildTitleMstModel = guildTitleMstModel });
		}

		public virtual void OnPressGuildTitle(int guildTitleMstId)
		{
			if (guildTitleMstId == 0)
			{
				return;
			}

			Alice.Model.Guild.GuildTitleMstModel guildTitleMstModel = AriesSingleton<Alice.Model.Guild.GuildTitleMstModelRepository>.Instance.GetByGuildTitleMstId(guildTitleMstId);
			OnShowPopup(CommonObjectDetailPopupName, new CommonObjectDetailPopup.InitGuildTitleMstData { guildTitleMstModel = guildTitleMstModel });
		}

		public void DebugErrorPopup()
		{


			// GetInt returns 0 for a missing key, so the popup runs only when IsHideError has been
			// stored as a non-zero value.
			if (PlayerPrefs.GetInt("IsHideError") == 0)
			{
				return;
			}

			// Shown at most once per controller instance.
			if (this.isStartDebugErrorPopup)
			{
				return;
			}
			this.isStartDebugErrorPopup = true;

			// マスク類を強制的に解除
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Api);
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Transition);
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Popup);
			Alice.Net.Http.Common.AppMsgPackDataApi.ResetConnectionCount();

			Action callback = () =>
			{
				SceneManager.LoadScene(Alice.Config.AppDefine.SceneType.Mypage.ToString());
			};

			// Goes through the static Instance, so the popup opens on the current controller;
			// confirming reloads My Page in single mode.
			Instance.OnShowPopup(BaseController.CommonOKPopupName, new GeneralPopupView.InitData("此機能尚在開發中", callback));
		}

		public virtual void OnHeaderGuildButtonClicked()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
			
			StartCoroutine(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData((miniTutorialModel) => {
				Alice.Model.Guild.GuildModel ownGuildModel = AriesSingleton<Alice.Model.Guild.GuildModelRepository>.Instance.GetOwn();
				// Not yet unlocked: drops the scene mask and shows the lock message.
				if (!miniTutorialModel.HasGuildReleased)
				{
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
					GeneralPopupView.InitData data = new GeneralPopupView.InitData(miniTutorialModel.GuildDisableMessage);
					OnShowPopup(BaseController.CommonOKPopupName, data);
					return;
				}

				// Adds a new GuildControllerExtension on each click that gets this far, then goes
				// to the own guild's top or to the no-guild scene.
				GuildControllerExtension guildControllerExtension = this.gameObject.AddComponent<GuildControllerExtension>();
				if (ownGuildModel.IsAffiliation)
				{
					guildControllerExtension.TransitionToGuildTopSceneAsOwnGuild();
				}
				else
				{
					guildControllerExtension.TransitionToNotAffiliationScene();
				}
			}, (IEnumerable<TelvonexResError> error) => { OnShowErrorPopup(error); }));
		}

		/// <summary>
		/// Checks the guild unlock, then guild membership, then the GvG status from the API.
		/// Without a guild it shows the join popup; with one, the status picks GvG top, the battle
		/// scene or a message.
		/// </summary>
		public virtual void OnHeaderGvgButtonClicked()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);

			StartCoroutine(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData((miniTutorialModel) => {
				if (!miniTutorialModel.HasGuildReleased)
				{
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
					return;
				}
					
				Alice.Model.Guild.GuildModel ownGuildModel = AriesSingleton<Alice.Model.Guild.GuildModelRepository>.Instance.GetOwn();
				if (!ownGuildModel.IsAffiliation)
				{
					SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

					OnShowPopup("HeaderJoinGuildPopup");
				}
				else
				{
					GvgOutBattleApi.GetGvgViewParams(
						(GetGvgViewParamsRes res) => {
							bool showErrorPopup = false;
							// notOpen, an unlisted status, and matching with a battle wait time of
							// 0 refresh the header and open GvG top. open and matching with a wait
							// time take the battle path. The two not-matching statuses show the
							// same-day join message.
							switch((GvgBattleStatus)res.status)
							{
								case GvgBattleStatus.notOpen:
								{
									RefreshHeaderButton(res);
									OnTransitionSceneStart(AppDefine.SceneType.GvgTop);
									break;
								}
								case GvgBattleStatus.matching:
								{
									if (res.isBattleWaitTime == 0)
									{
										RefreshHeaderButton(res);
										OnTransitionSceneStart(AppDefine.SceneType.GvgTop);
									}
									else
									{
										showErrorPopup = true;
									}
									break;
								}
								case GvgBattleStatus.open:
								{
									showErrorPopup = true;
									break;
								}
								case GvgBattleStatus.openButNotMatching:
								{
									SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

									OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("加入公會當天無法參加競技場。\n請等候至明日。"));
									break;
								}
								case GvgBattleStatus.userNoMatching:
								{
									SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

									OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("加入公會當天無法參加競技場。\n請等候至明日。"));
									break;
								}
								default:
								{
									Debug.Log("battle statusがおかしい。battle_status="+res.status.ToString());
									RefreshHeaderButton(res);
									OnTransitionSceneStart(AppDefine.SceneType.GvgTop);
									break;
								}
							}
							
							// Battle path: with the GvG mini tutorial finished, the battle scene
							// replaces every loaded scene; otherwise a question popup offers to
							// start the tutorial from the guild top.
							if (showErrorPopup)
							{
								if (MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GvgTutorial))
								{
									OnTransitionSceneStart(AppDefine.SceneType.GvgBattleController, false);
								}
								else
								{
									SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);

									OnShowPopup(BaseController.CommonQuestionPopupName, new GeneralPopupView.InitData("尚未完成競技場的新手教學。\n要開始新手教學嗎？", () =>
									{
										SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, Alice.Model.Mst.TipsMstModel.TipsType.Quest);
										GuildControllerExtension guildControllerExtension = this.gameObject.AddComponent<GuildControllerExtension>();
										guildControllerExtension.TransitionToGuildTopSceneAsOwnGuild();
									}));
								}
							}
						},
						(IEnumerable<TelvonexResError> error) => { OnShowErrorPopup(error); }
					);
				}
			}, (IEnumerable<TelvonexResError> error) => { OnShowErrorPopup(error); }));
		}

		/// <summary>
		/// Sets the flag so the next page skips its own header API call, then applies this response
		/// to the header.
		/// </summary>
		void RefreshHeaderButton(GetGvgViewParamsRes res)
		{
			isHeaderGvgButtonClicked = true;
			SingletonMonoBehaviour<Alice.View.Common.Header.HeaderCanvas>.Instance.SetupHeaderButton(res);
		}

		/// <summary>
		/// True only while PopupList reports a current popup.
		/// </summary>
		bool IsOpenPopup()
		{
			return popupList != null && popupList.Popup != null;
		}
		// Call by LinkObjectEvent
		public void OnContactUsButtonClick()
		{
			// Opens the support site in the external browser.
			Application.OpenURL("https://www.support-site.example/service/");
		}

		/// <summary>
		/// Ignored while loading or masked, and while isAnimation is set; an open maintenance popup
		/// is closed instead. The scene name is then parsed to a SceneType to pick the back target,
		/// and unknown names become None, which matches no case.
		/// </summary>
		public void OnPressAndroidBackKey()
		{
			Debug.Log("Androidバックキー");
			
			if (SingletonMonoBehaviour<EventMaskCanvas>.Instance.IsLoading() || SingletonMonoBehaviour<EventMaskCanvas>.Instance.CheckIsMask())
			{
				Debug.Log("ローディング、シーン遷移中は無効");
				return;
			}

			// メンテナンスポップアップ中はポップアップを閉じる
			if (IsOpenPopup() && popupList.Popup.gameObject.name == MaintenancePopupName)
			{
				Debug.Log("ポップアップを開いている場合は、遷移せず、ポップアップを閉じる");
				OnHidePopup(popupList.Popup);
				return;	// 早期return
			}

			if (isAnimation == true)
			{
				Debug.Log("アニメーション中は無効");
				return;	// 早期return
			}
			
			var sceneName = gameObject.scene.name;
			Debug.Log(sceneName);

			AppDefine.SceneType sceneType = AppDefine.SceneType.None;
			try
			{
				// Enum.Parse throws on a name with no enum member, and the catch turns that into
				// None.
				sceneType = (AppDefine.SceneType)Enum.Parse(typeof(AppDefine.SceneType), sceneName);
			}
			catch
			{
				sceneType = AppDefine.SceneType.None;
			}

			Debug.Log(sceneType);
			if (sceneType == AppDefine.SceneType.Login)
			{
				if (!IsOpenPopup())
				{
					Debug.Log("アプリトップ");
					
					OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("關閉遊戲。\n確定嗎？", () =>
					{
						Debug.Log("アプリ終了");
						Application.Quit();
					}, () => { }));
				}
				return;
			}

			// ここからリターン処理を記述する
			switch (sceneType)
			{
				// Login and My Page ask before quitting the app; hub sub-pages return to their
				// hub, quest and detail pages use the history, and deck editing pages go back to
				// deck top.
				case AppDefine.SceneType.Mypage:
					if (!IsOpenPopup())
					{
						OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("關閉遊戲。\n確定嗎？", () =>
						{
							Debug.Log("アプリ終了");
							Application.Quit();
						}, () => { }));
					}
					break;
				case AppDefine.SceneType.DeckTop:
				case AppDefine.SceneType.GachaAnimation:
				case AppDefine.SceneType.GuildTop:
				case AppDefine.SceneType.MainMenu:
				case AppDefine.SceneType.MergeMenu:
				case AppDefine.SceneType.NotAffiliationGuild:
				case AppDefine.SceneType.ProfileTop:
				case AppDefine.SceneType.QuestMenu:
				case AppDefine.SceneType.MissionTop:
					OnTransitionSceneStart(AppDefine.SceneType.Mypage);
					break;
				case AppDefine.SceneType.QuestAreaMenu:
				case AppDefine.SceneType.QuestEventTop:
				case AppDefine.SceneType.QuestStageMenu:
				case AppDefine.SceneType.QuestUnitStandBy:
				case AppDefine.SceneType.QuestUnitTop:
					OnTransitionSceneBackStart(true);
					break;
				case AppDefine.SceneType.CardSelection:
				case AppDefine.SceneType.DeckJobSelection:
				case AppDefine.SceneType.DeckDetail:
					// DeckEditingControllerExtension must be on this GameObject; its
					// PreTransitionSequence runs a TransitionSequence built by this controller.
					DeckEditingControllerExtension deckEdit = this.GetComponent<DeckEditingControllerExtension>();
					deckEdit.PreTransitionSequence(AppDefine.SceneType.DeckTop.ToString(),
												   TransitionSequence(AppDefine.SceneType.DeckTop.ToString()));
					break;
				case AppDefine.SceneType.CardBaseSelection:
				case AppDefine.SceneType.CardMaterialSelection:
				case AppDefine.SceneType.CardMerge:
				case AppDefine.SceneType.Evolution:
				case AppDefine.SceneType.JobSelection:
				case AppDefine.SceneType.JobMerge:
				case AppDefine.SceneType.JobLimitBreakSelection:
				case AppDefine.SceneType.LimitBreak:
				case AppDefine.SceneType.Sale:
					OnTransitionSceneStart(AppDefine.SceneType.MergeMenu);
					break;
				case AppDefine.SceneType.BbsThreadList:
				case AppDefine.SceneType.BbsNewThread:
				case AppDefine.SceneType.BbsSearchThread:
				case AppDefine.SceneType.BbsReplyList:
				case AppDefine.SceneType.Collection:
				case AppDefine.SceneType.FriendAdd:
				case AppDefine.SceneType.FriendList:
				case AppDefine.SceneType.FriendTop:
				case AppDefine.SceneType.GuildRanking:
				case AppDefine.SceneType.Help:
				case AppDefine.SceneType.HelpSub:
				case AppDefine.SceneType.ItemList:
				case AppDefine.SceneType.ItemShopTop:
				case AppDefine.SceneType.ItemShopMain:
				case AppDefine.SceneType.ItemShopCrystal:
				case AppDefine.SceneType.ItemShopCrystalHistory:
				case AppDefine.SceneType.MedalTradeMain:
				case AppDefine.SceneType.MedalTradeTop:
				case AppDefine.SceneType.Option:
				case AppDefine.SceneType.PresentHistory:
				case AppDefine.SceneType.Tips:
				case AppDefine.SceneType.TransferSetting:
					OnTransitionSceneStart(AppDefine.SceneType.MainMenu);
					break;
				case AppDefine.SceneType.GuildConfiguration:
				case AppDefine.SceneType.GuildMemberList:
				case AppDefine.SceneType.GuildSearch:
				case AppDefine.SceneType.GuildTutorialMovie:
				case AppDefine.SceneType.JoinInformation:
				case AppDefine.SceneType.TacticsDescription:
					OnTransitionSceneStart(AppDefine.SceneType.GuildTop);
					break;
				case AppDefine.SceneType.CardDetail:
				case AppDefine.SceneType.CharacterDetail:
				case AppDefine.SceneType.PresentBox:
					OnTransitionSceneBackStart(true);
					break;
				// In battle, back opens the retire popup instead of leaving.
				case AppDefine.SceneType.QuestBattleController:
					if (!IsOpenPopup())
					{
						OnShowPopup("RetireOnMenuPopup");
					}
					break;
			}
		}

		//call by LinkObjectEvent
		public void OnMaintenanceAnnounceButtonClick()
		{
			// お知らせページ表示
			OnShowPopup(webViewPopupName, new WebViewPopupParts.InitData(announceUrl));
		}

		//call by UnloadAssetBundleEventDispatcher
		public void OnCheckAliveScene(Action reloadAsset)
		{
			// Runs the reload only while this page is hidden under an alive page.
			Debug.Log("OnUnloadAssetBundle ".WithColor("magenta") + isAliveScene);
			if (isAliveScene)
			{
				reloadAsset();
			}
		}
	}
}
