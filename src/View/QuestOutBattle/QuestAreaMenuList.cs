/*
 * Drives the story-selection map. It shows at most one of three world maps (Impulse, Hatred,
 * Real), collects that map's QuestAreaCharacter children, and gives each its areas, character data
 * and route line. Initialize calls SetAreaByMapGroupType before SetQuestAreaView, because the
 * second loops over the questStoryCharacter list that the first rebuilds. Route lines are drawn
 * through per-world serialized arrays indexed by 0-based character order. The line animation
 * methods later extend a line and scroll to the newly reached area. A tutorial path spawns
 * temporary character effects under characterParents, then swaps them for the real quest
 * characters when the conversation ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.QuestOutBattle;
using Alice.EventHandler.QuestOutBattle;
using Alice.View.Character;
using Alice.View.Tutorial;
using Alice.ControllerExtension.Tutorial;

namespace Alice.View.QuestOutBattle
{
	/// <summary> ストーリー選択のメニュー一覧ビュー </summary>
	public class QuestAreaMenuList : MonoBehaviour
	{
		[SerializeField] private GameObject questMapImpulse = default;
		[SerializeField] private GameObject questMapHatred = default;
		[SerializeField] private GameObject questMapReal = default;
		/// <summary>
		/// Scrollbar whose value positions the map. SetQuestAreaView, the line animation methods
		/// and SetHorizontalValue all write it, so whichever runs last decides where the map rests.
		/// </summary>
		[SerializeField] private Scrollbar horizontal = default;
		[SerializeField] private QuestAreaButton questAreaButton = default;
		[SerializeField] private GameObject effectQuestRootLine = default;
		[SerializeField] private GameObject effectQuestSmallButtonOpen = default;
		[SerializeField] private GameObject effectQuestMiddleButtonOpen = default;
		[SerializeField] private GameObject batchEffectImageBG = default;
		[SerializeField] private GameObject batchEffectImage = default;

		//世界編ごとにアセットを分ける
		[Header("衝動編")]
		[SerializeField] private QuestAreaCharacter[] questArea001CharacterList = default;

		[Header("憎悪編")]
		[SerializeField] private QuestAreaCharacter[] questArea002CharacterList = default;

		[Header("現実編")]
		[SerializeField] private QuestAreaCharacter[] questArea003CharacterList = default;

		//チュートリアル
		[SerializeField, Header("チュートリアル")] private TutorialControllerExtension tutorialControllerExtension = default;
		/// <summary>
		/// characterParents and characterSprites are read pairwise by index in
		/// ExcuteTutorialCharacterEffect, so characterSprites needs at least as many entries as
		/// characterParents.
		/// </summary>
		[SerializeField] private Transform[] characterParents = default;
		[SerializeField] private UnityEngine.Sprite[] characterSprites = default;
		[SerializeField] private GameObject tutorialMask1 = default;
		[SerializeField] private GameObject tutorialMask2 = default;
		/// <summary>
		/// Real quest characters, which are switched on by SwitchQuestCharacter; each needs a
		/// QuestCharacter component.
		/// </summary>
		[SerializeField] GameObject[] questCharacters = default;
		/// <summary>
		/// Effect instances made by ExcuteTutorialEffect, kept so SwitchQuestCharacter can destroy
		/// them.
		/// </summary>
		List<GameObject> tutorialCharacterList = new List<GameObject>();

		/// <summary> ストーリー選択メニューストーリー側キャラクター一覧 </summary>
		List<QuestAreaCharacter> questStoryCharacter = new List<QuestAreaCharacter>();

		/// <summary>
		/// ストーリー選択のメニュー一覧ビュー初期化
		/// </summary>
		/// <param name="questAreaMenuModel">ストーリー選択メニュー一覧モデル</param>
		public void Initialize(QuestAreaMenuModel questAreaMenuModel)
		{
			// 選択中のマップグループタイプに応じて再描画
			SetAreaByMapGroupType(questAreaMenuModel.AliceQuestMapMstModel.MapGroup);
			// ストーリー一覧描画
			SetQuestAreaView(questAreaMenuModel);
			// そのうち更新予定ボタン描画
			questAreaButton.SetQuestAreaComingSoonView(questAreaMenuModel.IsComingSoonLastArea);
		}

		/// <summary> 選択中のマップグループタイプに応じたマップ表示の一時的なUI描画 </summary>
		public void SetAreaByMapGroupType(QuestMapGroupType questMapGroupType)
		{
			// 全world構造を表示する仕様なので、とりあえず全て非表示
			questMapImpulse.SetActive(false);
			questMapHatred.SetActive(false);
			questMapReal.SetActive(false);
			// The list is cleared before refilling, so switching worlds never keeps characters
			// from the previous map. For a map group not handled below, every map stays hidden and
			// the list stays empty, so SetQuestAreaView's loop does nothing.
			questStoryCharacter.Clear();

			switch (questMapGroupType)
			{
				case QuestMapGroupType.Impulse:
					// 衝動編表示
					questMapImpulse.SetActive(true);
					// Pointing the ScrollRect content at the shown map makes scrolling move that
					// map. GetComponentsInChildren without includeInactive collects only active
					// characters, in hierarchy order, and that order becomes the 1-based character
					// order used in SetQuestAreaView.
					GetComponent<ScrollRect>().content = questMapImpulse.GetComponent<RectTransform>();
					questStoryCharacter.AddRange(questMapImpulse.GetComponentsInChildren<QuestAreaCharacter>());
					break;
				case QuestMapGroupType.Hatred:
					// 憎悪編表示
					questMapHatred.SetActive(true);
					GetComponent<ScrollRect>().content = questMapHatred.GetComponent<RectTransform>();
					questStoryCharacter.AddRange(questMapHatred.GetComponentsInChildren<QuestAreaCharacter>());
					break;
				case QuestMapGroupType.Real:
					// 現実編表示
					questMapReal.SetActive(true);
					GetComponent<ScrollRect>().content = questMapReal.GetComponent<RectTransform>();
					questStoryCharacter.AddRange(questMapReal.GetComponentsInChildren<QuestAreaCharacter>());
					break;
			}
		}

		/// <summary>
		/// ストーリー選択のメニュー一覧ビュー設定
		/// </summary>
		/// <param name="questAreaMenuModel">ストーリー選択メニュー一覧モデル</param>
		public void SetQuestAreaView(QuestAreaMenuModel questAreaMenuModel)
		{
			// 一旦スクロールの位置見をココに置く
			horizontal.value = 0;

			// 一番近いエリアに移動しておく。
			var lastPlayFirstModel = questAreaMenuModel.QuestAreaModelList
				.Where(model => model.IsLastPlayArea)
				.OrderBy(model => model.AliceQuestAreaGroupMstModel.CharacterOrderNo)
				.FirstOrDefault();

			// 絶対に存在するはずだが、状況によってnullになる可能性もあるので注意すること。
			if (lastPlayFirstModel != null)
			{
				// Among areas flagged as last played, the one with the lowest CharacterOrderNo
				// decides the start position. If there are none, the value 0 set above stays.
				horizontal.value = questAreaMenuModel.GetHorizontalValueByOrderNo(lastPlayFirstModel.AliceQuestAreaGroupMstModel.CharacterOrderNo);
			}

			// キャラクターごとにエリアとラインの表示を設定する
			for (int i = 0; i < questStoryCharacter.Count; i++)
			{
				// Order numbers are 1-based: list index 0 is character order 1.
				var orderNo = i + 1;
				var characterUniqueId = questAreaMenuModel.GetCharacterUniqueIdByCharacterOrderNo(orderNo);
				var characterModel = questAreaMenuModel.GetCharacterModelByCharacterUniqueId(characterUniqueId);
				// This holds the character's collection of area models, not a count. It is checked
				// for new releases below and passed whole to the character view.
				var maxAreaCount = questAreaMenuModel.GetAreaModelListByCharacterUniqueId(characterUniqueId);
				// 解放上限を考慮する為にセットしておく。
				int nowMasterAreaNo = questAreaMenuModel.GetNowAreaNoByCharacterUniqueId(characterUniqueId);

				// ストーリー解放演出を行う時は
				if (questAreaMenuModel.DoAreaReleseEffect)
				{
					// 新しく解放する orderNoListを取得
					var newReleaseOrderNoList = questAreaMenuModel.GetAreaReleseEffectOrderNoList();

					// もし、現在のorderNoがnewReleaseOrderNoListに含まれていたら、nowMasterAreaNo-1
					if (maxAreaCount.Any(model => newReleaseOrderNoList.Contains(orderNo) && model.IsNewRelese))
					{
						// Example: orderNo 2 is in the new-release list and one of its areas is
						// flagged IsNewRelese, so nowMasterAreaNo 4 becomes 3 and SetLineView
						// opens the line only up to index 2. The value drops at most once per
						// character, however many of its areas are new.
						nowMasterAreaNo--;
					}
				}

				SetLineView(questAreaMenuModel.AliceQuestMapMstModel.MapGroup, orderNo, nowMasterAreaNo);

				questStoryCharacter[i].SetQuestMapQuestAreaView(
					maxAreaCount,
					characterModel,
					effectQuestRootLine,
					effectQuestSmallButtonOpen,
					effectQuestMiddleButtonOpen,
					batchEffectImageBG,
					batchEffectImage
				);
			}
		}

		/// <summary>
		/// 衝動編、憎悪編、現実編のキャラごとのラインを引く
		/// </summary>
		/// <param name="mapGroupType">ストーリーの区切り世界編のenum型</param>
		/// <param name="orderNo">キャラの並び順No</param>
		/// <param name="lastAreaNo">最終開放マスター区分値No 0～5ではなく、1～6で渡す</param>
		private void SetLineView(QuestMapGroupType mapGroupType, int orderNo, int lastAreaNo)
		{
			// Converts both 1-based values to 0-based indexes. For example, orderNo 1 with
			// lastAreaNo 3 on the Impulse map becomes SetQuestArea001LineView(0, 2). An unhandled
			// map group draws no line.
			switch (mapGroupType)
			{
				case QuestMapGroupType.Impulse:
					// 衝動ライン設定
					SetQuestArea001LineView(orderNo - 1, lastAreaNo - 1);
					break;
				case QuestMapGroupType.Hatred:
					// 憎悪ライン設定
					SetQuestArea002LineView(orderNo - 1, lastAreaNo - 1);
					break;
				case QuestMapGroupType.Real:
					// 現実ライン設定
					SetQuestArea003LineView(orderNo - 1, lastAreaNo - 1);
					break;
			}
		}

		/// <summary>
		/// ストーリー選択の衝動編のそれぞれのキャラクターでラインを引く
		/// </summary>
		/// <param name="orderNoIndex">ストーリーキャラの並び順Noのindex</param>
		/// <param name="resultAreaNoIndex">ストーリーキャラの最終開放マスター値のindex</param>
		private void SetQuestArea001LineView(int orderNoIndex, int resultAreaNoIndex)
		{
			// Only the element whose index equals orderNoIndex has its line opened. An index
			// outside the array, such as -1 or one past the end, matches nothing and leaves every
			// line as it was.
			for (int i = 0; i < questArea001CharacterList.Length; i++)
			{
				// 必要な分だけラインを引くぞ
				if (i == orderNoIndex)
				{
					if (i >= questArea001CharacterList.Length)
					{
						break;
					}
					questArea001CharacterList[i].SetOpenLine(resultAreaNoIndex);
				}
			}
		}

		/// <summary>
		/// ストーリー選択の憎悪編のそれぞれのキャラクターでラインを引く
		/// </summary>
		/// <param name="orderNoIndex">ストーリーキャラの並び順Noのindex</param>
		/// <param name="resultAreaNoIndex">ストーリーキャラの最終開放マスター値のindex</param>
		private void SetQuestArea002LineView(int orderNoIndex, int resultAreaNoIndex)
		{
			// Same index match as the Impulse version, on the Hatred array.
			for (int i = 0; i < questArea002CharacterList.Length; i++)
			{
				// 必要な分だけラインを引くぞ
				if (i == orderNoIndex)
				{
					if (i >= questArea002CharacterList.Length)
					{
						break;
					}
					questArea002CharacterList[i].SetOpenLine(resultAreaNoIndex);
				}
			}
		}

		/// <summary>
		/// ストーリー選択の現実編のそれぞれのキャラクターでラインを引く
		/// </summary>
		/// <param name="orderNoIndex">ストーリーキャラの並び順Noのindex</param>
		/// <param name="resultAreaNoIndex">ストーリーキャラの最終開放マスター値のindex</param>
		private void SetQuestArea003LineView(int orderNoIndex, int resultAreaNoIndex)
		{
			// Same index match, on the Real array.
			for (int i = 0; i < questArea003CharacterList.Length; i++)
			{
				// 必要な分だけラインを引くぞ
				if (i == orderNoIndex)
				{
					if (i >= questArea003CharacterList.Length)
					{
						break;
					}
					questArea003CharacterList[i].SetOpenLine(resultAreaNoIndex);
				}
			}
		}

		/// <summary>ラインアニメーション表示  衝動編です</summary>
		public void SetQuestArea001LineAnimationView(QuestAreaMenuModel questAreaMenuModel, List<int> orderNoList, int newReachedAreaNo, bool canDisplayNewAreaReleasePopup)
		{
			// Acts on each character whose 1-based order (i + 1) is in orderNoList. Other
			// characters are untouched, and listed orders beyond the array are ignored.
			for (int i = 0; i < questArea001CharacterList.Length; i++)
			{
				if (orderNoList.Contains(i + 1))
				{
					if (i >= questArea001CharacterList.Length)
					{
						break;
					}
					var isComingSoon = questAreaMenuModel.IsComingSoonByOrderNoAndAreaNo(i + 1, newReachedAreaNo);
					// newReachedAreaNo is 1-based and is passed as a 0-based index. isComingSoon
					// is looked up for that same order and area.
					questArea001CharacterList[i].SetLineAnimation(newReachedAreaNo - 1, questAreaMenuModel.AliceQuestMapMstModel.MapGroup, isComingSoon, canDisplayNewAreaReleasePopup);

					// The scroll resets to 0, then moves to the reached area's character order.
					// When several orders are listed, the highest index is handled last and wins.
					// If no area model matches, the scroll stays at 0.
					horizontal.value = 0;
					var areaModel = questAreaMenuModel.GetAreaModelByOrderNoAndAreaNo(i + 1, newReachedAreaNo);

					if (areaModel != null)
					{
						horizontal.value = questAreaMenuModel.GetHorizontalValueByOrderNo(areaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo);
					}
				}
			}
		}

		/// <summary>ラインアニメーション表示  憎悪編</summary>
		public void SetQuestArea002LineAnimationView(QuestAreaMenuModel questAreaMenuModel, List<int> orderNoList, int newReachedAreaNo, bool canDisplayNewAreaReleasePopup)
		{
			// Same animation and scroll logic as the Impulse version, for the Hatred array.
			for (int i = 0; i < questArea002CharacterList.Length; i++)
			{
				if (orderNoList.Contains(i + 1))
				{
					if (i >= questArea002CharacterList.Length)
					{
						break;
					}
					var isComingSoon = questAreaMenuModel.IsComingSoonByOrderNoAndAreaNo(i + 1, newReachedAreaNo);
					questArea002CharacterList[i].SetLineAnimation(newReachedAreaNo - 1, questAreaMenuModel.AliceQuestMapMstModel.MapGroup, isComingSoon, canDisplayNewAreaReleasePopup);

					horizontal.value = 0;
					var areaModel = questAreaMenuModel.GetAreaModelByOrderNoAndAreaNo(i + 1, newReachedAreaNo);

					if (areaModel != null)
					{
						horizontal.value = questAreaMenuModel.GetHorizontalValueByOrderNo(areaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo);
					}
				}
			}
		}

		/// <summary>ラインアニメーション表示  現実編</summary>
		public void SetQuestArea003LineAnimationView(QuestAreaMenuModel questAreaMenuModel, List<int> orderNoList, int newReachedAreaNo, bool canDisplayNewAreaReleasePopup)
		{
			// Same logic, for the Real array.
			for (int i = 0; i < questArea003CharacterList.Length; i++)
			{
				if (orderNoList.Contains(i + 1))
				{
					if (i >= questArea003CharacterList.Length)
					{
						break;
					}
					var isComingSoon = questAreaMenuModel.IsComingSoonByOrderNoAndAreaNo(i + 1, newReachedAreaNo);
					questArea003CharacterList[i].SetLineAnimation(newReachedAreaNo - 1, questAreaMenuModel.AliceQuestMapMstModel.MapGroup, isComingSoon, canDisplayNewAreaReleasePopup);

					horizontal.value = 0;
					var areaModel = questAreaMenuModel.GetAreaModelByOrderNoAndAreaNo(i + 1, newReachedAreaNo);

					if (areaModel != null)
					{
						horizontal.value = questAreaMenuModel.GetHorizontalValueByOrderNo(areaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo);
					}
				}
			}
		}

		/// <summary>チュートリアルキャラクターボタン生成</summary>
		public void ExcuteTutorialCharacterEffect(QuestAreaMenuModel questAreaMenuModel)
		{
			// Called with true here and with false in ExcuteTutorialConversation, before any
			// effect is spawned.
			tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(null, true);

			var questCharacterEffect = (GameObject)Resources.Load("Prefab/Alice/Tutorial/QuestCharacterEffect");

			// Pairs each parent with its index i: the character at order i + 1 supplies the button
			// name, and characterSprites[i] supplies the image.
			foreach (var iv in characterParents.Select((v, i) => new { v, i }))
			{
				var characterUniqueId = questAreaMenuModel.GetCharacterUniqueIdByCharacterOrderNo(iv.i + 1);
				var characterModel = questAreaMenuModel.GetCharacterModelByCharacterUniqueId(characterUniqueId);
				if (characterModel == null)
				{
					Debug.LogError("characterModelList can't find characterUniqueId:" + characterUniqueId);
				}

				ExcuteTutorialEffect(characterModel.CharacterUniqueEnglishName, questCharacterEffect, characterSprites[iv.i], iv.v);
			}
		}

		private void ExcuteTutorialEffect(string CharacterUniqueEnglishName, GameObject questCharacterEffect, UnityEngine.Sprite characterImage, Transform parent)
		{
			// Each instance is recorded first so SwitchQuestCharacter can destroy it later.
			// SetParent with worldPositionStays false keeps the prefab's local layout under the
			// new parent.
			var characterObj = GameObject.Instantiate(questCharacterEffect);
			tutorialCharacterList.Add(characterObj);
			characterObj.transform.SetParent(parent, false);

			var questCharacter = characterObj.GetComponent<QuestCharacter>();
			questCharacter.SetQuestCharacterImageView(characterImage);
			questCharacter.SetQuestCharacterButtonName(CharacterUniqueEnglishName);
			questCharacter.SwitchOnFrameCanvas();

			// The prefab's Animator needs a bool parameter named isOpen for this call to take
			// effect.
			characterObj.GetComponent<Animator>().SetBool("isOpen", true);
		}

		/// <summary>チュートリアルキャラクターから会話データを取得して表示する</summary>
		public void ExcuteTutorialConversation()
		{
			// Called with false before the dialogue; the callback below runs once the conversation
			// finishes.
			tutorialControllerExtension.SetTutorialMaskPartsWithTargetObjs(null, false);

			List<TutorialConversationData> conversationList = new List<TutorialConversationData>();
			conversationList.Add(new TutorialConversationData(1, "來吧！選個您喜歡的物語！", TutorialConversationEventType.none, 0));
			tutorialControllerExtension.SetTutorialConversation(conversationList, () =>
			{
				// When the conversation ends, the tutorial mask parts are destroyed, both local
				// masks are switched on, and the spawned effects give way to the real quest
				// characters.
				tutorialControllerExtension.DestoryTutorialMaskParts();
				SwitchTutorialMask(true);
				SwitchQuestCharacter(true);
			}, -245f, true);
		}

		/// <summary>テュートリアルマスク切り替え</summary>
		public void SwitchTutorialMask(bool isActive)
		{
			tutorialMask1.SetActive(isActive);
			tutorialMask2.SetActive(isActive);
		}

		/// <summary>チュートリアル用の画像切り替え</summary>
		public void SwitchQuestCharacter(bool isActive)
		{
			// Every spawned tutorial instance is destroyed, whatever the value of isActive.
			foreach (var tutorialCharacter in tutorialCharacterList)
			{
				UnityEngine.Object.Destroy(tutorialCharacter);
			}

			foreach (var questCharacter in questCharacters)
			{
				questCharacter.SetActive(isActive);
				if (isActive)
				{
					// Show re-enables the character image that QuestCharacter hides in its Awake.
					questCharacter.GetComponent<QuestCharacter>().Show();
				}
			}
		}

		/// <summary>スクロールバー値の直接セット</summary>
		public void SetHorizontalValue(float value)
		{
			// Lets a caller place the map directly, overriding any value set by SetQuestAreaView
			// or the line animations.
			horizontal.value = value;
		}
	}
}
