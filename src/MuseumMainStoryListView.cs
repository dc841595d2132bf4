/*
 * Drives the museum main story chapter list. SetMuseumMainStoryListView sets a title sprite by
 * character id and greys out chapters whose area id is not among the cleared ids.
 * SetScenarioButtonListScrollView opens or closes one chapter's scenario list, closes the others,
 * and after a short delay moves the chapter list so the opened chapter is in view. The parts,
 * button and scroll view arrays are matched by index, and Start must run before any toggle because
 * it caches the layout sizes used for that offset.
 */
using Alice.EventHandler.Museum;
using Alice.View.Common;
using Alice.View.Museum;
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MuseumMainStoryListView : MonoBehaviour
{
	[SerializeField]
	private Alice.View.Museum.MuseumMainStoryListParts[] museumMainStoryListPartsList;

	[SerializeField]
	private Alice.View.Museum.MuseumMainStoryListButton[] museumMainStoryListButtonList;

	/// <summary>
	/// Prefabsにする選択肢が見つからないので、仕方なくここにおく
	/// </summary>
	[SerializeField]
	private GameObject[] scenarioButtonListScrollView; 

	[SerializeField]
	private Image museumMainStoryListTitlePartsImage;

	/// <summary>
	/// タイトルがキャラクターの拡張で増える前提で作っている
	/// </summary>
	[SerializeField]
	private Sprite[] museumMainStoryListTitlePartsSprite;

	/// <summary>
	/// ストーリーリストが配置してあるViewTransform
	/// </summary>
	[SerializeField]
	private Transform museumMainStoryChapterListTransform;

	/// <summary>
	/// Height, top padding and spacing are read once in Start from the first button's LayoutElement
	/// and the list's VerticalLayoutGroup.
	/// </summary>
	private float museumMainStoryListPartsHeight;
	private int museumMainStoryListViewPaddingTop;
	/// <summary>
	/// The original spacing is kept because opening a chapter sets the group's spacing to 0, and
	/// closing it restores this value.
	/// </summary>
	private float museumMainStoryListViewSpacing;

	private void Start()
	{
		museumMainStoryListPartsHeight = museumMainStoryListButtonList[0].gameObject.GetComponent<LayoutElement>().preferredHeight;
		museumMainStoryListViewPaddingTop = museumMainStoryChapterListTransform.gameObject.GetComponent<VerticalLayoutGroup>().padding.top;
		museumMainStoryListViewSpacing = museumMainStoryChapterListTransform.gameObject.GetComponent<VerticalLayoutGroup>().spacing;
	}

	public void SetMuseumMainStoryListView(int[] allQuestAreaMstIds, int[] clearedQuestAreaMstIds, int selectedCharacterUniqueId)
	{
		// Sprites are indexed by character id minus one, so id 1 uses element 0. An id of 0 or one
		// past the array length throws before the warning is reached.
		if (museumMainStoryListTitlePartsSprite[selectedCharacterUniqueId - 1] == null)
		{
			Debug.LogWarning("該当するCharacterUniqueIdの画像がありません");
		}
		else
		{
			museumMainStoryListTitlePartsImage.sprite = museumMainStoryListTitlePartsSprite[selectedCharacterUniqueId - 1];
			museumMainStoryListTitlePartsImage.SetNativeSize();
		}

		var storyListLength = museumMainStoryListPartsList.Length;
		for (int i = 0; i < allQuestAreaMstIds.Length; i++)
		{
			// Ids beyond the number of chapter parts are ignored: with 5 parts and 7 ids, only the
			// first 5 chapters are set.
			if (storyListLength <= i)
			{
				break;
			}

			/*
			 * 全エリアストーリーのIdが開放済みエリアストーリーIdに含まれるか確認
			 */
			if (clearedQuestAreaMstIds.Contains(allQuestAreaMstIds[i]))
			{
				museumMainStoryListPartsList[i].SetGreyOut(false);
				// Only cleared chapters get an area id here, so a greyed-out button keeps whatever
				// id it already held.
				museumMainStoryListButtonList[i].SetQuestAreaMstId(allQuestAreaMstIds[i]);
			}
			else
			{
				museumMainStoryListPartsList[i].SetGreyOut(true);
			}
		}
	}


	public MuseumMainStoryListParts GetPreviousSelectedMuseumMainStoryListParts(int questAreaMstId)
	{
		MuseumMainStoryListParts previousStoryListParts = null;
		// Returns the MuseumMainStoryListParts on the first button whose area id matches. It
		// returns null when no button matches or when that GameObject has no such component.
		var previousSelectedStoryList = museumMainStoryListButtonList.ToList().Find(story => story.GetQuestAreaMstId() == questAreaMstId);
		if (previousSelectedStoryList != null)
		{
			previousStoryListParts = previousSelectedStoryList.gameObject.GetComponent<MuseumMainStoryListParts>();
		}
		return previousStoryListParts;
	}

	public void SetScenarioButtonListScrollView(GameObject museumMainStoryListParts)
	{
		var posY = 0f;

		for (int i = 0; i < museumMainStoryListPartsList.Length; i++)
		{
			// Matched by reference. Every chapter other than the passed one has its scenario list
			// hidden.
			if (!object.ReferenceEquals(museumMainStoryListPartsList[i].gameObject, museumMainStoryListParts))
			{
				scenarioButtonListScrollView[i].SetActive(false);
				continue;
			}

			// Clicking a chapter that is already open closes it: spacing returns to the cached
			// value and the scrollbar is reset to its top (value 1) before hiding.
			if (scenarioButtonListScrollView[i].activeSelf)
			{
				museumMainStoryChapterListTransform.gameObject.GetComponent<VerticalLayoutGroup>().spacing = museumMainStoryListViewSpacing; //ストーリーリストViewの余白を戻す
				scenarioButtonListScrollView[i].GetComponent<ScrollRect>().verticalScrollbar.value = 1;
				scenarioButtonListScrollView[i].SetActive(false);
			}
			else
			{
				museumMainStoryChapterListTransform.gameObject.GetComponent<VerticalLayoutGroup>().spacing = 0; //ストーリーリストViewの余白は開くとき0にする
				scenarioButtonListScrollView[i].SetActive(true);
				// Offset that brings chapter i to the top. With part height 100, padding 20 and i
				// 2, posY is 2 * 100 + 20 = 220. posY stays 0 when the click closes a chapter.
				posY = i * museumMainStoryListPartsHeight + museumMainStoryListViewPaddingTop;
			}
		}


		//全ビュー更新遅れて、ストーリーリストViewの座標ずれた値だったので遅延呼出で正しい座標に移動
		DOVirtual.DelayedCall(0.2f, () =>
		{
			museumMainStoryChapterListTransform.DOLocalMoveY(posY, 0, false);

			// The title is faded out or in with zero duration: hidden whenever the list is moved
			// down, and shown again when posY is 0.
			if (posY > 0f)
			{
				museumMainStoryListTitlePartsImage.DOFade(0, 0);
			}
			else
			{
				museumMainStoryListTitlePartsImage.DOFade(1, 0);
			}
		});
	}

	/// <summary>
	/// Closes every scenario list and resets each scrollbar to the top. Unlike the toggle, it
	/// leaves the layout spacing, list position and title unchanged.
	/// </summary>
	public void SetCloseMuseumMainStoryListView()
	{
		foreach (GameObject ScenarioButtonListScrollView in scenarioButtonListScrollView)
		{
			ScenarioButtonListScrollView.GetComponent<ScrollRect>().verticalScrollbar.value = 1;
			ScenarioButtonListScrollView.SetActive(false);
		}
	}

	/// <summary>
	/// Has each chapter part destroy the scenario buttons it generated.
	/// </summary>
	public void SetDeleteAllMainStoryScenarioButton()
	{
		foreach (var museumMainStoryListParts in museumMainStoryListPartsList)
		{
			museumMainStoryListParts.SetDeleteAllMainStoryScenarioButton();
		}
	}
}
