/*
 * Drives the deck editing screen: it loads the deck, the owned cards, the characters and the user
 * data, then shows status, set effect, card slots and a character avatar. The card choice for each
 * of six equipment categories is kept slot by slot in static dictionaries, so it lasts across the
 * trips to the card selection, job selection and card detail scenes. Start reuses that state when
 * it is already filled and otherwise rebuilds it from the server or as empty slots. Each edit path
 * writes card data ids into the id dictionary, rebuilds the matching CardModel lists and calls
 * UpdateDeckCardView. ResetEditingDeck clears the static state so the next Start loads from
 * scratch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.ControllerExtension.Tutorial;
using Alice.Controller.Card;
using Alice.Controller.Deck;
using Alice.EventHandler.Card;
using Alice.EventHandler.Deck;
using Alice.EventHandler.Tutorial;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Deck;
using Alice.Model.Mst;
using Alice.Model.Skill;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.Net.Http.Deck;
using Alice.View.Character;
using Alice.View.Common;
using Alice.View.Deck;
using Alice.View.Tutorial;
using Alice.View.Common.Popup;
using Aries.Common;
using Aries.Http;
using Boomlagoon.JSON;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;

namespace Alice.Controller.Common
{
	/// <summary>
	/// Scene controller for one deck. It takes card clicks and presses from the slot views, mini
	/// tutorial callbacks and deck detail UI events, and hands them to the handlers below.
	/// </summary>
	public class DeckDetailController : BaseController, IMiniTutorialConversationPopupEventHandler, ICardViewClickEventHandler, ICardViewPressEventHandler, IDeckDetailEventHandler
	{
		/// <summary>
		/// Arguments for entering the scene. deckDataId -1 means no saved deck to fetch, and
		/// cardPosition -1 means no card to place on entry. Initialize does not copy
		/// baseCardDataId.
		/// </summary>
		public class InitialData : BaseController.BaseInitialData
		{
			public int deckDataId;

			public int characterDataId;

			public int baseCardDataId;

			public int newCardDataId;

			public int cardPosition;

			public DeckDetailModel.Type editType;

			public InitialData(int deckDataId = -1, int characterDataId = 0, int baseCardDataId = 0, int newCardDataId = 0, int cardPosition = -1, DeckDetailModel.Type editType = DeckDetailModel.Type.MainWeapon)
			{
				this.deckDataId = deckDataId;
				this.characterDataId = characterDataId;
				this.baseCardDataId = baseCardDataId;
				this.newCardDataId = newCardDataId;
				this.cardPosition = cardPosition;
				this.editType = editType;
			}
		}

		/// <summary>
		/// Name shown for a deck that has neither a held name nor a server name.
		/// </summary>
		private const string DefaultDeckName = "裝備組";

		[SerializeField]
		private DeckStatus deckStatusParts;

		[SerializeField]
		private DeckSetCardParts deckSetCardParts;

		[SerializeField]
		private DeckDetailCharacterParts deckDetailCharacterParts;

		[SerializeField]
		private InputField titleInputField;

		[SerializeField]
		private Image battleSetUseIconImage;

		[SerializeField]
		private DeckDetailParts deckDetailParts;

		[SerializeField]
		private MainDeckCardTabMenuParts mainDeckCardTabMenuParts;

		[SerializeField]
		private SupportDeckCardTabMenuParts subDeckCardTabMenuParts;

		[SerializeField]
		private JobDetailButton jobDetailButton;

		[SerializeField]
		private SpriteRenderer avatarShadeSprite;

		private SpineAvatar characterAvatar;

		[SerializeField]
		private Transform characterInitPos;

		[SerializeField]
		private GameObject uiAvatarSpine;

		/// <summary>
		/// Card data id chosen in another scene. Start writes it into slot cardPosition of the
		/// editType category.
		/// </summary>
		private int newCardDataId = 0;

		/// <summary>
		/// Static so that it lasts across scene transitions; only values above 0 make Start fetch a
		/// DeckModel.
		/// </summary>
		public static int deckDataId = -1;

		public static int characterDataId = 0;

		/// <summary>
		/// Deck name being edited. When it is not null, Start shows it instead of the server name.
		/// The input field listener keeps it trimmed.
		/// </summary>
		public static string deckName = null;

		/// <summary>
		/// Active category tab. None is the cleared state; SwitchTab turns it into MainWeapon, and
		/// OnResetDeckCard does nothing while it is None.
		/// </summary>
		private static DeckDetailModel.Type editType = DeckDetailModel.Type.None;

		/// <summary>
		/// Set by every edit action and cleared only by ResetEditingDeck.
		/// </summary>
		public static bool isStartEditing = false;

		/// <summary>
		/// Card data ids per category and slot, with 0 for an empty slot. While the lists are null,
		/// the held state counts as cleared and Start rebuilds it. Once built, MainWeapon has
		/// MaxDeckCardNum slots, MainProtector 4, MainArt 5, and each sub category
		/// MaxSubDeckCardNum.
		/// </summary>
		public static Dictionary<DeckDetailModel.Type, List<int>> deckCardDataIdDictionary = new Dictionary<DeckDetailModel.Type, List<int>>
		{
			{
				DeckDetailModel.Type.MainWeapon,
				null
			},
			{
				DeckDetailModel.Type.MainProtector,
				null
			},
			{
				DeckDetailModel.Type.MainArt,
				null
			},
			{
				DeckDetailModel.Type.SubWeapon,
				null
			},
			{
				DeckDetailModel.Type.SubProtector,
				null
			},
			{
				DeckDetailModel.Type.SubArt,
				null
			}
		};

		/// <summary>
		/// Same layout as deckCardDataIdDictionary, but each slot holds the CardModel whose
		/// CardDataId matches, or null for an empty or unknown id.
		/// </summary>
		private static Dictionary<DeckDetailModel.Type, List<CardModel>> deckCardModelDictionary = new Dictionary<DeckDetailModel.Type, List<CardModel>>
		{
			{
				DeckDetailModel.Type.MainWeapon,
				null
			},
			{
				DeckDetailModel.Type.MainProtector,
				null
			},
			{
				DeckDetailModel.Type.MainArt,
				null
			},
			{
				DeckDetailModel.Type.SubWeapon,
				null
			},
			{
				DeckDetailModel.Type.SubProtector,
				null
			},
			{
				DeckDetailModel.Type.SubArt,
				null
			}
		};

		private List<CharacterModel> characterModelList;

		private List<CardModel> cardModelList;

		private CharacterModel characterModel;

		private int characterMstId;

		private DeckModel deckModel;

		private UserModel userModel;

		/// <summary>
		/// Set effect series master rows, read once in Start and searched by
		/// AppearedSetEffectSeriesMstModel.
		/// </summary>
		private IEnumerable<SetEffectSeriesMstModel> setEffectSeriesMstModelItr;

		private DeckEditingControllerExtension deckEditingControllerExtension;

		/// <summary>
		/// Slot index in the editType category that receives newCardDataId. Negative values place
		/// nothing.
		/// </summary>
		private int cardPosition = -1;

		/// <summary>
		/// Keeps the last InitialData; OnChangeTypeTab updates its editType to match the active
		/// tab.
		/// </summary>
		private InitialData initialDataSave = new InitialData();

		/// <summary>
		/// Builds a new DeckModel from the held selection. The three main lists are joined and
		/// given to the deck with false, and the three sub lists with true. It reads the static
		/// model lists, so call it only once Start has filled them; while they are null, Concat
		/// throws ArgumentNullException.
		/// </summary>
		public static DeckModel GetCurrentEditingDeckModel(UserModel userModel)
		{
			List<CardModel> weaponAndProtectorModelList = deckCardModelDictionary[DeckDetailModel.Type.MainWeapon].Concat(deckCardModelDictionary[DeckDetailModel.Type.MainProtector]).Concat(deckCardModelDictionary[DeckDetailModel.Type.MainArt]).ToList();
			List<CardModel> subModelList = deckCardModelDictionary[DeckDetailModel.Type.SubWeapon].Concat(deckCardModelDictionary[DeckDetailModel.Type.SubProtector]).Concat(deckCardModelDictionary[DeckDetailModel.Type.SubArt]).ToList();
			DeckModel deckModel = AriesSingleton<Alice.Model.Deck.DeckModelFactory>.Instance.Create(null);
			deckModel.CalcByDeckCardModelList(weaponAndProtectorModelList, userModel, false);
			deckModel.CalcByDeckCardModelList(subModelList, userModel, true);
			return deckModel;
		}

		public static bool IsCostOver()
		{
			// Only main weapons count toward the cost. For example, slots costing 10, 12 and one
			// empty slot give 22, which is over a user DeckCost of 20.
			List<CardModel> weaponCardModelList = deckCardModelDictionary[DeckDetailModel.Type.MainWeapon].ToList();
			int totalDeckCost = weaponCardModelList.Sum((CardModel model) => (model != null) ? model.DeckCost : 0);
			UserModel own = AriesSingleton<Alice.Model.User.UserModelRepository>.Instance.GetOwn();
			return totalDeckCost > own.DeckCost;
		}

		/// <summary>
		/// Start calls StartTransitionInAnimation itself once all data has loaded, so the automatic
		/// transition is turned off.
		/// </summary>
		protected override bool IsAutoTransition
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Copies the arguments into the static and instance fields that Start reads. Data of any
		/// other type is ignored, which leaves the held statics as they were.
		/// </summary>
		public override void Initialize(BaseController.BaseInitialData data)
		{
			InitialData initialData;
			if ((initialData = data as InitialData) == null)
			{
				return;
			}
			deckDataId = initialData.deckDataId;
			characterDataId = initialData.characterDataId;
			newCardDataId = initialData.newCardDataId;
			cardPosition = initialData.cardPosition;
			editType = initialData.editType;
			this.initialDataSave = initialData;
		}

		/// <summary>
		/// Loads everything the screen needs in parallel coroutines, builds or checks the held slot
		/// state, then sets up the views and the avatar and plays the transition in.
		/// </summary>
		private IEnumerator Start()
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
			UnityEngine.Debug.Log(editType);
			MiniTutorialPopupParts.InitData miniTutorial = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.DeckEditTutorial);
			if (miniTutorial != null)
			{
				OnShowPopup("MiniTutorialPopupParts", miniTutorial);
			}
			deckEditingControllerExtension = GetComponent<DeckEditingControllerExtension>();
			// Each repository call sets a flag in its callback. The WaitUntil calls below keep the
			// coroutine suspended until every flag is true.
			bool loadedDeck = false;
			if (deckDataId > 0)
			{
				AriesSingleton<Alice.Model.Deck.DeckModelRepository>.Instance.SetLastEditDeckDataId(deckDataId);
				StartCoroutine(AriesSingleton<Alice.Model.Deck.DeckModelRepository>.Instance.GetDeckModel(deckDataId, delegate(DeckModel res)
				{
					loadedDeck = true;
					deckModel = res;
				}));
			}
			else
			{
				// With no saved deck, deckModel stays null and the later steps fall back to
				// defaults.
				loadedDeck = true;
			}
			bool loadedCard = false;
			StartCoroutine(AriesSingleton<Alice.Model.Card.CardModelRepository>.Instance.GetCardModelList(delegate(List<CardModel> res)
			{
				loadedCard = true;
				cardModelList = res;
			}, base.OnShowErrorPopup));
			bool loadedCharacter = false;
			StartCoroutine(AriesSingleton<Alice.Model.Character.CharacterModelRepository>.Instance.GetCharacterModelList(delegate(List<CharacterModel> res)
			{
				loadedCharacter = true;
				characterModelList = res;
			}));
			bool loadedUser = false;
			StartCoroutine(AriesSingleton<Alice.Model.User.UserModelRepository>.Instance.GetUserData(delegate(UserModel res)
			{
				loadedUser = true;
				userModel = res;
			}, base.OnShowErrorPopup));
			setEffectSeriesMstModelItr = AriesSingleton<Alice.Model.Card.SetEffectSeriesMstModelRepository>.Instance.GetAll();
			// A null MainWeapon list means no selection is held, so the slots are built here
			// rather than reused.
			if (deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon] == null)
			{
				// Any nonzero id, including the default -1, takes the path that fetches the saved
				// deck detail rows.
				if (deckDataId != 0)
				{
					List<DeckDetailModel> deckCardModelList = null;
					bool cardDataIdLoaded = false;
					StartCoroutine(AriesSingleton<Alice.Model.Deck.DeckDetailModelRepository>.Instance.GetDeckDetailModelList(deckDataId, delegate(List<DeckDetailModel> res)
					{
						cardDataIdLoaded = true;
						deckCardModelList = res;
					}));
					yield return new WaitUntil(() => loadedDeck && loadedCard && loadedCharacter && loadedUser && cardDataIdLoaded);
					// Fresh zero-filled slots sized from the user model, which is why this happens
					// only after userModel has loaded.
					deckCardDataIdDictionary = new Dictionary<DeckDetailModel.Type, List<int>>
					{
						{
							DeckDetailModel.Type.MainWeapon,
							new List<int>(new int[userModel.MaxDeckCardNum])
						},
						{
							DeckDetailModel.Type.MainProtector,
							new List<int>(new int[4] { 0, 0, 0, 0 })
						},
						{
							DeckDetailModel.Type.MainArt,
							new List<int>(new int[5] { 0, 0, 0, 0, 0 })
						},
						{
							DeckDetailModel.Type.SubWeapon,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						},
						{
							DeckDetailModel.Type.SubProtector,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						},
						{
							DeckDetailModel.Type.SubArt,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						}
					};
					// Places each saved card by its own type. Rows whose card is not in the owned
					// card list are skipped.
					deckCardModelList.ForEach(delegate(DeckDetailModel deckDetailModel)
					{
						CardModel cardModel = cardModelList.FirstOrDefault((CardModel model) => model.CardDataId == deckDetailModel.CardDataId);
						if (cardModel != null)
						{
							DeckDetailModel.Type type = DeckDetailModel.GetType(cardModel.CardType, deckDetailModel.IsSubDeck);
							// Protectors go by body part rather than by stored position: head 0,
							// breast 1, arm 2, foot 3. Any other detail type lands in slot 0.
							if (type == DeckDetailModel.Type.MainProtector)
							{
								int position = 0;
								switch (cardModel.CardDetailType)
								{
								case CardDetailType.ProtectorHead:
									position = 0;
									break;
								case CardDetailType.ProtectorBreast:
									position = 1;
									break;
								case CardDetailType.ProtectorArm:
									position = 2;
									break;
								case CardDetailType.ProtectorFoot:
									position = 3;
									break;
								}
								deckCardDataIdDictionary[type][position] = deckDetailModel.CardDataId;
							}
							else if (deckDetailModel.Position < deckCardDataIdDictionary[type].Count)
							{
								deckCardDataIdDictionary[type][deckDetailModel.Position] = deckDetailModel.CardDataId;
							}
						}
					});
				}
				else
				{
					yield return new WaitUntil(() => loadedDeck && loadedCard && loadedCharacter && loadedUser);
					deckCardDataIdDictionary = new Dictionary<DeckDetailModel.Type, List<int>>
					{
						{
							DeckDetailModel.Type.MainWeapon,
							new List<int>(new int[userModel.MaxDeckCardNum])
						},
						{
							DeckDetailModel.Type.MainProtector,
							new List<int>(new int[4] { 0, 0, 0, 0 })
						},
						{
							DeckDetailModel.Type.MainArt,
							new List<int>(new int[5] { 0, 0, 0, 0, 0 })
						},
						{
							DeckDetailModel.Type.SubWeapon,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						},
						{
							DeckDetailModel.Type.SubProtector,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						},
						{
							DeckDetailModel.Type.SubArt,
							new List<int>(new int[userModel.MaxSubDeckCardNum])
						}
					};
				}
			}
			else
			{
				// A selection is already held from an earlier visit, so it is only checked against
				// the current character.
				yield return new WaitUntil(() => loadedDeck && loadedCard && loadedCharacter && loadedUser);
				// Only the first nonzero main weapon is checked. If the character cannot equip its
				// detail type, all six categories are cleared, not only the weapons.
				int mainWeaponCardDataId = deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon].FirstOrDefault((int id) => id != 0);
				if (mainWeaponCardDataId != 0)
				{
					CardModel cardModel = cardModelList.FirstOrDefault((CardModel model) => model.CardDataId == mainWeaponCardDataId);
					List<CardDetailType> allowableWeaponType = characterModelList.FirstOrDefault((CharacterModel model) => model.CharacterDataId == characterDataId).GetAvailableCardDetailTypeList();
					if (!allowableWeaponType.Contains(cardModel.CardDetailType))
					{
						UnityEngine.Debug.Log("キャラクター装備可能武器以外の武器が含まれているのでリセット");
						deckCardDataIdDictionary = new Dictionary<DeckDetailModel.Type, List<int>>
						{
							{
								DeckDetailModel.Type.MainWeapon,
								new List<int>(new int[userModel.MaxDeckCardNum])
							},
							{
								DeckDetailModel.Type.MainProtector,
								new List<int>(new int[4] { 0, 0, 0, 0 })
							},
							{
								DeckDetailModel.Type.MainArt,
								new List<int>(new int[5] { 0, 0, 0, 0, 0 })
							},
							{
								DeckDetailModel.Type.SubWeapon,
								new List<int>(new int[userModel.MaxSubDeckCardNum])
							},
							{
								DeckDetailModel.Type.SubProtector,
								new List<int>(new int[userModel.MaxSubDeckCardNum])
							},
							{
								DeckDetailModel.Type.SubArt,
								new List<int>(new int[userModel.MaxSubDeckCardNum])
							}
						};
					}
				}
			}
			UnityEngine.Debug.LogFormat("MaxDeckCardNum:{0}", userModel.MaxDeckCardNum);
			UnityEngine.Debug.LogFormat("CardModelListCount:{0}", cardModelList.Count());
			UnityEngine.Debug.LogFormat("*** CardModelList ***");
			foreach (CardModel c in cardModelList)
			{
				UnityEngine.Debug.LogFormat("CardDataId:{0}", c.CardDataId);
				UnityEngine.Debug.Log(c.CardType);
			}
			// Runs before the next step because SwitchTab turns None into MainWeapon. The id
			// dictionary has no None key, so indexing it with None would throw.
			SwitchTab();
			// Places the card chosen in the selection scene. For example, editType MainArt with
			// cardPosition 2 writes newCardDataId into the third art slot. Positions beyond the
			// slot count are ignored.
			if (cardPosition >= 0 && deckCardDataIdDictionary[editType].Count > cardPosition)
			{
				deckCardDataIdDictionary[editType][cardPosition] = newCardDataId;
			}
			// Rebuilds every model list from the ids. List.Find returns null for 0 and for ids not
			// in cardModelList, so empty slots stay null.
			deckCardModelDictionary[DeckDetailModel.Type.MainWeapon] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			deckCardModelDictionary[DeckDetailModel.Type.MainProtector] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			deckCardModelDictionary[DeckDetailModel.Type.MainArt] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainArt]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			deckCardModelDictionary[DeckDetailModel.Type.SubWeapon] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			deckCardModelDictionary[DeckDetailModel.Type.SubProtector] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			deckCardModelDictionary[DeckDetailModel.Type.SubArt] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubArt]
			select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
			// When no character came in, use the saved deck's character. The characterModel lookup
			// below requires a match, or CharacterMstId is read from null.
			if (characterDataId == 0 && deckModel != null)
			{
				characterDataId = deckModel.CharacterDataId;
			}
			characterModel = characterModelList.FirstOrDefault((CharacterModel model) => model.CharacterDataId == characterDataId);
			characterMstId = characterModel.CharacterMstId;
			if (deckModel != null)
			{
				deckModel.SetDeckCharacter(characterModel);
				titleInputField.text = deckModel.DeckName;
				battleSetUseIconImage.gameObject.SetActive(deckModel.IsGvg);
			}
			else
			{
				titleInputField.text = string.Empty;
			}
			deckDetailCharacterParts.Initialize(characterModel);
			// Slot 0 of the main weapons decides which weapon the avatar holds; an empty slot
			// gives no weapon.
			int cardDataId = deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon][0];
			CardModel mainWeaponCardModel = null;
			if (cardDataId != 0)
			{
				mainWeaponCardModel = cardModelList.FirstOrDefault((CardModel model) => model.CardDataId == cardDataId);
			}
			// The avatar is created fresh on each Start, parented under characterInitPos with a
			// reset local transform and drawn on the MainUI sorting layer.
			GameObject characterAvatarObj = UnityEngine.Object.Instantiate(uiAvatarSpine, Vector3.zero, Quaternion.identity);
			characterAvatarObj.name = "CharacterAvatar";
			characterAvatarObj.transform.SetParent(characterInitPos);
			characterAvatarObj.transform.localScale = Vector3.one;
			characterAvatarObj.transform.localPosition = Vector3.zero;
			characterAvatarObj.transform.GetComponent<Animator>().SetInteger("RoleType", 1);
			characterAvatarObj.GetComponent<MeshRenderer>().sortingLayerName = "MainUI";
			characterAvatar = characterAvatarObj.GetComponent<SpineAvatar>();
			// Once the avatar's animator is ready, its mesh is hidden for a short time by
			// DisplayMeshRenderer.
			characterAvatar.Initialize(characterModel, mainWeaponCardModel, delegate(Animator animator)
			{
				StartCoroutine(DisplayMeshRenderer(characterAvatar.MeshRenderer));
			}, false);
			jobDetailButton.Initialize(characterModel);
			UpdateDeckCardView();
			// The name already held wins over the saved deck name. The saved name is copied into
			// deckName the first time, and the default name is used when neither exists.
			if (deckName != null)
			{
				titleInputField.text = deckName;
			}
			else if (deckModel != null && deckModel.DeckName != null)
			{
				deckName = deckModel.DeckName;
				titleInputField.text = deckName;
			}
			else
			{
				deckName = "裝備組";
				titleInputField.text = deckName;
			}
			titleInputField.onValueChanged.AddListener(delegate(string inputDeckName)
			{
				deckName = inputDeckName.Trim();
			});
			// The shade sprite is enabled and the transition starts only after a frame has
			// finished with all views set up.
			yield return new WaitForEndOfFrame();
			avatarShadeSprite.enabled = true;
			StartTransitionInAnimation();
		}

		/// <summary>
		/// Keeps the renderer off through two end-of-frame waits, so the avatar is not drawn in its
		/// first frames after setup.
		/// </summary>
		private IEnumerator DisplayMeshRenderer(MeshRenderer meshRenderer)
		{
			meshRenderer.enabled = false;
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			meshRenderer.enabled = true;
		}

		/// <summary>
		/// Makes the tab UI match editType. Main categories select the main deck side with tab 0 to
		/// 2, and sub categories select the support side with the same indices.
		/// </summary>
		private void SwitchTab()
		{
			switch (editType)
			{
			case DeckDetailModel.Type.MainWeapon:
				deckDetailParts.OnSetDeckChangeButton(true);
				mainDeckCardTabMenuParts.OnSetMainDeckCardTabButton(0);
				break;
			case DeckDetailModel.Type.MainProtector:
				deckDetailParts.OnSetDeckChangeButton(true);
				mainDeckCardTabMenuParts.OnSetMainDeckCardTabButton(1);
				break;
			case DeckDetailModel.Type.MainArt:
				deckDetailParts.OnSetDeckChangeButton(true);
				mainDeckCardTabMenuParts.OnSetMainDeckCardTabButton(2);
				break;
			case DeckDetailModel.Type.SubWeapon:
				deckDetailParts.OnSetDeckChangeButton(false);
				subDeckCardTabMenuParts.OnSetSupportDeckCardTabButton(0);
				break;
			case DeckDetailModel.Type.SubProtector:
				deckDetailParts.OnSetDeckChangeButton(false);
				subDeckCardTabMenuParts.OnSetSupportDeckCardTabButton(1);
				break;
			case DeckDetailModel.Type.SubArt:
				deckDetailParts.OnSetDeckChangeButton(false);
				subDeckCardTabMenuParts.OnSetSupportDeckCardTabButton(2);
				break;
			// None or any unlisted value falls back to the main weapon tab, and editType itself is
			// changed to match.
			default:
				deckDetailParts.OnSetDeckChangeButton(true);
				editType = DeckDetailModel.Type.MainWeapon;
				mainDeckCardTabMenuParts.OnSetMainDeckCardTabButton(0);
				break;
			}
		}

		/// <summary>
		/// Opens card selection for the slot that was clicked, with the page chosen by the active
		/// category.
		/// </summary>
		public void OnClickCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
			isStartEditing = true;
			UnityEngine.Debug.Log(editType.ToString().WithColor("yellow"));
			CardSelectionController.PageType pageType;
			switch (editType)
			{
			case DeckDetailModel.Type.MainWeapon:
				pageType = CardSelectionController.PageType.DeckMainWeaponSelect;
				break;
			case DeckDetailModel.Type.MainProtector:
				pageType = CardSelectionController.PageType.DeckMainProtectorSelect;
				break;
			case DeckDetailModel.Type.MainArt:
				pageType = CardSelectionController.PageType.DeckMainArtSelect;
				break;
			case DeckDetailModel.Type.SubWeapon:
				pageType = CardSelectionController.PageType.DeckSubWeaponSelect;
				break;
			case DeckDetailModel.Type.SubProtector:
				pageType = CardSelectionController.PageType.DeckSubProtectorSelect;
				break;
			case DeckDetailModel.Type.SubArt:
				pageType = CardSelectionController.PageType.DeckSubArtSelect;
				break;
			default:
				pageType = CardSelectionController.PageType.DeckMainWeaponSelect;
				break;
			}
			// For an empty slot (cardDataId 0) the cardMstId argument is passed through as the
			// slot position. Otherwise the position is the index of that card data id in the
			// active category, or -1 if it is not there.
			int baseCardModelPosition = (cardDataId == 0) ? cardMstId : deckCardDataIdDictionary[editType].FindIndex((int id) => id == cardDataId);
			// The current main weapon cost total is passed along, counting null slots as 0.
			CardSelectionController.InitialData data = new CardSelectionController.InitialData(cardDataId, pageType, deckDataId, characterDataId, characterMstId, baseCardModelPosition, deckCardModelDictionary[DeckDetailModel.Type.MainWeapon].Sum((CardModel cardModel) => (cardModel != null) ? cardModel.DeckCost : 0));
			OnTransitionSceneStart<CardSelectionController>(AppDefine.SceneType.CardSelection.ToString(), data, null, TransitionTime);
		}

		/// <summary>
		/// Only records the tab; SwitchTab, the reset actions and OnClickCard read editType later.
		/// </summary>
		public void OnChangeTypeTab(DeckDetailModel.Type deckDetailModelType)
		{
			editType = deckDetailModelType;
			initialDataSave.editType = editType;
		}

		/// <summary>
		/// Asks for confirmation, then empties the main or the sub categories as a group, depending
		/// on the active tab. The slot counts stay the same and every entry becomes 0 or null.
		/// </summary>
		public void OnResetDeckCard()
		{
			if (editType == DeckDetailModel.Type.None)
			{
				return;
			}
			isStartEditing = true;
			if (editType == DeckDetailModel.Type.MainWeapon || editType == DeckDetailModel.Type.MainProtector || editType == DeckDetailModel.Type.MainArt)
			{
				OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("要卸下所有主裝備嗎？", delegate
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.MainWeapon] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.MainWeapon].Count]);
					deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.MainProtector] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.MainProtector].Count]);
					deckCardDataIdDictionary[DeckDetailModel.Type.MainArt] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.MainArt].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.MainArt] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.MainArt].Count]);
					UpdateDeckCardView();
					// With the main weapons gone, the avatar is rebuilt without a weapon and the
					// set effect skill display is cleared.
					characterAvatar.ReInitialize(characterModel, null);
					deckDetailParts.ResetSetEffectSkill();
				}, delegate
				{
				}));
			}
			else
			{
				OnShowPopup(CommonQuestionPopupName, new GeneralPopupView.InitData("要卸下所有副裝備嗎？", delegate
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.SubWeapon] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.SubWeapon].Count]);
					deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.SubProtector] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.SubProtector].Count]);
					deckCardDataIdDictionary[DeckDetailModel.Type.SubArt] = new List<int>(new int[deckCardDataIdDictionary[DeckDetailModel.Type.SubArt].Count]);
					deckCardModelDictionary[DeckDetailModel.Type.SubArt] = new List<CardModel>(new CardModel[deckCardModelDictionary[DeckDetailModel.Type.SubArt].Count]);
					UpdateDeckCardView();
				}, delegate
				{
				}));
			}
		}

		/// <summary>
		/// The held selection stays as it is. When this scene starts again, Start checks the first
		/// main weapon against the newly chosen character.
		/// </summary>
		public void OnChangeCharacter()
		{
			isStartEditing = true;
			DeckJobSelectController.InitialData data = new DeckJobSelectController.InitialData(deckDataId, characterDataId);
			OnTransitionSceneStart<DeckJobSelectController>(AppDefine.SceneType.DeckJobSelection.ToString(), data, null, TransitionTime);
		}

		/// <summary>
		/// Sends every current slot list to the server, then copies the recommended ids back into
		/// the existing slots.
		/// </summary>
		public void OnRecommendDeckCard(bool isSubDeck, CardAttribute cardAttribute)
		{
			UnityEngine.Debug.Log("オススメ選択:" + isSubDeck + ":" + cardAttribute);
			isStartEditing = true;
			DeckApi.GetRecommendDeckData((int)cardAttribute, characterDataId, isSubDeck, deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon], deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector], deckCardDataIdDictionary[DeckDetailModel.Type.MainArt], deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon], deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector], deckCardDataIdDictionary[DeckDetailModel.Type.SubArt], delegate(DeckRecommendRes res)
			{
				// Recommended ids fill the slots in order; extra ids are dropped and missing ones
				// become 0. For example, 5 slots and 3 ids give [a, b, c, 0, 0].
				for (int k = 0; k < deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon].Count; k++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon][k] = ((k + 1 <= res.weaponCardDataIds.Length) ? res.weaponCardDataIds[k] : 0);
				}
				for (int j = 0; j < deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector].Count; j++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector][j] = ((j + 1 <= res.protectorCardDataIds.Length) ? res.protectorCardDataIds[j] : 0);
				}
				for (int i = 0; i < deckCardDataIdDictionary[DeckDetailModel.Type.MainArt].Count; i++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.MainArt][i] = ((i + 1 <= res.nightMareCardDataIds.Length) ? res.nightMareCardDataIds[i] : 0);
				}
				for (int l = 0; l < deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon].Count; l++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon][l] = ((l + 1 <= res.subWeaponCardDataIds.Length) ? res.subWeaponCardDataIds[l] : 0);
				}
				for (int m = 0; m < deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector].Count; m++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector][m] = ((m + 1 <= res.subProtectorCardDataIds.Length) ? res.subProtectorCardDataIds[m] : 0);
				}
				for (int n = 0; n < deckCardDataIdDictionary[DeckDetailModel.Type.SubArt].Count; n++)
				{
					deckCardDataIdDictionary[DeckDetailModel.Type.SubArt][n] = ((n + 1 <= res.subNightMareCardDataIds.Length) ? res.subNightMareCardDataIds[n] : 0);
				}
				// The model lists are rebuilt only after every id list is updated, so the view and
				// the avatar below see a consistent selection.
				deckCardModelDictionary[DeckDetailModel.Type.MainWeapon] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				deckCardModelDictionary[DeckDetailModel.Type.MainProtector] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainProtector]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				deckCardModelDictionary[DeckDetailModel.Type.MainArt] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.MainArt]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				deckCardModelDictionary[DeckDetailModel.Type.SubWeapon] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubWeapon]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				deckCardModelDictionary[DeckDetailModel.Type.SubProtector] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubProtector]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				deckCardModelDictionary[DeckDetailModel.Type.SubArt] = (from id in deckCardDataIdDictionary[DeckDetailModel.Type.SubArt]
				select cardModelList.Find((CardModel model) => model.CardDataId == id)).ToList();
				UpdateDeckCardView();
				int cardDataId = deckCardDataIdDictionary[DeckDetailModel.Type.MainWeapon][0];
				CardModel cardModel = null;
				if (cardDataId != 0)
				{
					cardModel = cardModelList.FirstOrDefault((CardModel model) => model.CardDataId == cardDataId);
				}
				characterAvatar.ReInitialize(characterModel, cardModel);
				// For the main deck, the open popup is hidden before the confirmation is shown;
				// for the sub deck, the confirmation is shown right away.
				if (isSubDeck)
				{
					OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("已將副裝備設定為推薦裝備"));
				}
				else
				{
					base.OnHidePopup(popupList.Popup, delegate
					{
						OnShowPopup(CommonOKPopupName, new GeneralPopupView.InitData("已將裝備設定為推薦裝備"));
					});
				}
			}, base.OnShowErrorPopup);
		}

		/// <summary>
		/// Refreshes the status, the set effect skill and both slot views from the static model
		/// lists. Call it after any change to those lists.
		/// </summary>
		private void UpdateDeckCardView()
		{
			deckStatusParts.SetDeckDetailViewType(GetCurrentEditingDeckModel(userModel));
			// The skill is looked up only when all four main protectors share one set effect
			// series; otherwise a null skill is passed on.
			SetEffectSeriesMstModel setEffectSeriesMstModel = AppearedSetEffectSeriesMstModel;
			SkillMstModel skillMstModel = null;
			if (setEffectSeriesMstModel != null)
			{
				skillMstModel = AriesSingleton<Alice.Model.Skill.SkillMstModelRepository>.Instance.GetBySkillId(setEffectSeriesMstModel.SkillMstId);
			}
			deckDetailParts.Initialize(deckCardModelDictionary[DeckDetailModel.Type.MainWeapon], deckCardModelDictionary[DeckDetailModel.Type.MainProtector], deckCardModelDictionary[DeckDetailModel.Type.MainArt], deckCardModelDictionary[DeckDetailModel.Type.SubWeapon], deckCardModelDictionary[DeckDetailModel.Type.SubProtector], deckCardModelDictionary[DeckDetailModel.Type.SubArt], skillMstModel, userModel);
			deckSetCardParts.Initialize(deckCardModelDictionary[DeckDetailModel.Type.MainWeapon], deckCardModelDictionary[DeckDetailModel.Type.MainProtector], deckCardModelDictionary[DeckDetailModel.Type.MainArt], deckCardModelDictionary[DeckDetailModel.Type.SubWeapon], deckCardModelDictionary[DeckDetailModel.Type.SubProtector], deckCardModelDictionary[DeckDetailModel.Type.SubArt], userModel);
		}

		/// <summary>
		/// Returns the set effect series master row shared by all four main protectors, or null.
		/// Fewer than four equipped protectors gives null.
		/// </summary>
		private SetEffectSeriesMstModel AppearedSetEffectSeriesMstModel
		{
			get
			{
				var equippedProtectorItr = from x in deckCardModelDictionary[DeckDetailModel.Type.MainProtector]
				where x != null
				select x;
				if (equippedProtectorItr == null || equippedProtectorItr.Count() < 4)
				{
					return null;
				}
				IEnumerable<int> protectorModelSeriesIdItr = from x in equippedProtectorItr
				select x.SetEffectSeriesId;
				// Each of these yields the protector's series id only if that id exists in the
				// master rows, and nothing otherwise.
				IEnumerable<int> firstSeriesIdItr = from x in setEffectSeriesMstModelItr
				where x.SetEffectSeriesMstId == protectorModelSeriesIdItr.ElementAt(0)
				select x.SetEffectSeriesMstId;
				IEnumerable<int> secondSeriesIdItr = from x in setEffectSeriesMstModelItr
				where x.SetEffectSeriesMstId == protectorModelSeriesIdItr.ElementAt(1)
				select x.SetEffectSeriesMstId;
				IEnumerable<int> thirdSeriesIdItr = from x in setEffectSeriesMstModelItr
				where x.SetEffectSeriesMstId == protectorModelSeriesIdItr.ElementAt(2)
				select x.SetEffectSeriesMstId;
				IEnumerable<int> fourthSeriesIdItr = from x in setEffectSeriesMstModelItr
				where x.SetEffectSeriesMstId == protectorModelSeriesIdItr.ElementAt(3)
				select x.SetEffectSeriesMstId;
				// The intersection is not empty only when all four ids are equal and known. For
				// example, series 7, 7, 7, 7 with a master row for 7 gives that row, while 7, 7,
				// 7, 8 gives null.
				IEnumerable<int> IntersectSetEffectSeriesMstIdItr = firstSeriesIdItr.Intersect(secondSeriesIdItr.Intersect(thirdSeriesIdItr.Intersect(fourthSeriesIdItr)));
				if (IntersectSetEffectSeriesMstIdItr.Count() > 0)
				{
					return setEffectSeriesMstModelItr.FirstOrDefault((SetEffectSeriesMstModel x) => x.SetEffectSeriesMstId == IntersectSetEffectSeriesMstIdItr.LastOrDefault());
				}
				return null;
			}
		}

		/// <summary>
		/// Puts up the scene mask, then lets the editing extension run its own step before the
		/// transition.
		/// </summary>
		public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
		{
			SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
			deckEditingControllerExtension.PreTransitionSequence(sceneName, transitionSequence);
		}

		/// <summary>
		/// Flattens the held selection into one list of the cards in use, without empty slots. Like
		/// GetCurrentEditingDeckModel, it needs the model lists filled; AddRange throws on a null
		/// list.
		/// </summary>
		public static List<CardModel> GetAllCurrentEditingCardModel()
		{
			List<CardModel> list = new List<CardModel>();
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.MainWeapon]);
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.MainProtector]);
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.MainArt]);
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.SubWeapon]);
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.SubProtector]);
			list.AddRange(deckCardModelDictionary[DeckDetailModel.Type.SubArt]);
			list.RemoveAll((CardModel model) => model == null);
			return list;
		}

		/// <summary>
		/// Brings every static back to its initial value, with null slot lists, deckDataId -1,
		/// editType None and no name. The next Start then rebuilds the selection from the server or
		/// as empty slots.
		/// </summary>
		public static void ResetEditingDeck()
		{
			UnityEngine.Debug.Log("メモリに保持したデッキ情報を破棄");
			deckCardDataIdDictionary = new Dictionary<DeckDetailModel.Type, List<int>>
			{
				{
					DeckDetailModel.Type.MainWeapon,
					null
				},
				{
					DeckDetailModel.Type.MainProtector,
					null
				},
				{
					DeckDetailModel.Type.MainArt,
					null
				},
				{
					DeckDetailModel.Type.SubWeapon,
					null
				},
				{
					DeckDetailModel.Type.SubProtector,
					null
				},
				{
					DeckDetailModel.Type.SubArt,
					null
				}
			};
			deckCardModelDictionary = new Dictionary<DeckDetailModel.Type, List<CardModel>>
			{
				{
					DeckDetailModel.Type.MainWeapon,
					null
				},
				{
					DeckDetailModel.Type.MainProtector,
					null
				},
				{
					DeckDetailModel.Type.MainArt,
					null
				},
				{
					DeckDetailModel.Type.SubWeapon,
					null
				},
				{
					DeckDetailModel.Type.SubProtector,
					null
				},
				{
					DeckDetailModel.Type.SubArt,
					null
				}
			};
			deckDataId = -1;
			editType = DeckDetailModel.Type.None;
			deckName = null;
			characterDataId = 0;
			isStartEditing = false;
		}

		/// <summary>
		/// Goes back to the saved deck name, or the default name when there is none. The text
		/// assignment also fires the input listener, which stores the trimmed value in deckName.
		/// </summary>
		public void OnResetDeckName()
		{
			if (deckModel != null && deckModel.DeckName != null)
			{
				deckName = deckModel.DeckName;
			}
			else
			{
				deckName = "裝備組";
			}
			titleInputField.text = deckName;
		}

		/// <summary>
		/// Opens card detail as an additive scene while this one stays alive. Empty slots and card
		/// types other than weapon, protector and art are ignored.
		/// </summary>
		public override void OnPressCard(int cardMstId, int cardDataId = 0, GameObject view = null)
		{
			if (cardDataId == 0)
			{
				return;
			}
			// The lookup uses cardMstId even though the argument is named for master ids.
			CardModel cardModel = AriesSingleton<Alice.Model.Card.CardModelRepository>.Instance.GetCardModel(cardMstId);
			if (cardModel.CardType != CardType.Weapon && cardModel.CardType != CardType.Protector && cardModel.CardType != CardType.Art)
			{
				return;
			}
			CardDetailController.InitialData data = new CardDetailController.InitialData
			{
				cardMstId = cardMstId,
				cardDataId = cardDataId,
				isAdditive = true
			};
			OnAliveTransitionSceneStart<CardDetailController>(AppDefine.SceneType.CardDetail.ToString(), data, TransitionTime);
		}

		/// <summary>
		/// After the mini tutorial conversation closes, the main recommend button starts its
		/// highlight animation. OnMainRecommendButtonClicked stops it.
		/// </summary>
		public void WhenMiniTutorialConversationFinished()
		{
			base.OnHidePopup(popupList.Popup, delegate
			{
				deckDetailParts.SetMainRecommendButtonAnimation(true);
			});
		}

		/// <summary>
		/// Shows the sub equipment mini tutorial when SetupMiniTutorial returns data for it.
		/// </summary>
		public void WhenSubEquipmentButtonClicked()
		{
			MiniTutorialPopupParts.InitData data = MiniTutorialControllerExtension.SetupMiniTutorial(MiniTutorialType.SubEquipmentTutorial);
			if (data != null)
			{
				OnShowPopup("MiniTutorialPopupParts", data);
			}
		}

		public void OnMainRecommendButtonClicked()
		{
			isStartEditing = true;
			deckDetailParts.SetMainRecommendButtonAnimation(false);
		}

		/// <summary>
		/// Trims the entered name and cuts it to 10 characters. For example, "  abcdefghijkl "
		/// becomes "abcdefghij". Each text change also runs the input listener, so deckName
		/// follows.
		/// </summary>
		public void TitleInputOnEditEnd()
		{
			isStartEditing = true;
			titleInputField.text = titleInputField.text.Trim();
			if (titleInputField.text.Length > 10)
			{
				titleInputField.text = titleInputField.text.Substring(0, 10);
			}
		}
	}
}
