/*
 * Plays a tutorial conversation. GuideTalkStart copies parallel lists of speaker sides and lines,
 * fades and slides the guide panel in, and shows the first line. Each later CharacterTalk call
 * advances one line, moving and fading the left and right portraits by speaker, and a coroutine
 * writes the text after talkViewSpeed seconds and allows clicks again. When the lines run out, the
 * panel slides out, the click button is hidden and controller.GuideOut is called. talkStart stops
 * a late fade-out from deactivating a panel that has been restarted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Alice.View.Common;
using Alice.Manager.QuestBattle;
using System.Collections;

namespace Alice.View.Common
{
	public class TutorialConversationPopupView : MonoBehaviour
	{
		[SerializeField] QuestTutorialController controller;
		[SerializeField] GameObject guideGroup;
		[SerializeField] Transform leftCharacter;
		[SerializeField] Transform rightCharacter;
		[SerializeField] Image leftCharacterImage;
		[SerializeField] Image rightCharacterImage;
		[SerializeField] HyphenationTextComponent commentText;
		[SerializeField] GameObject clickButton;

		public int talkerNum;
		public float talkViewSpeed = 1.0f;

		/// <summary>
		/// Cleared when a line is queued and set again by TextViewSetUp, so clicks during the delay
		/// are ignored.
		/// </summary>
		private bool canClick = true;
		/// <summary>
		/// Local Y the panel starts from and slides back to; Start places it here so GuideTalkStart
		/// can slide it up to 0.
		/// </summary>
		private float popupStartPosY = -20.0f;
		private Vector3 leftBasePos;
		private Vector3 rightBasePos;
		private int talkNum;
		private int talkNumMax;
		/// <summary>
		/// Checked by GuideDispEnd so that a fade-out finishing after a new GuideTalkStart does not
		/// hide the panel.
		/// </summary>
		private bool talkStart;

		//talkViewer用の会話内容格納Ｌｉｓｔ
		private List<int> talkerSide = new List<int>();				//発言者　TalkCharacterの値
		private List<string> guideComment = new List<string>();//セリフ

		//発言者
		public enum TalkCharacter
		{
			Null = 0,	
			Left,		
			Right,	
			Both,		
		}

		private void Start()
		{
			TextView("");

			guideGroup.transform.GetComponent<CanvasGroup>().alpha = 0;
			guideGroup.SetActive(false);

			leftBasePos = leftCharacter.transform.localPosition;
			rightBasePos = rightCharacter.transform.localPosition;

			guideGroup.transform.localPosition = new Vector3(0.0f, popupStartPosY, 0.0f);
		}

		private void Update()
		{
		}

		//チュートリアルトーク開始
		public  void GuideTalkStart(List<int> talkerSideList, List<string> talkData)
		{
			talkerSide.Clear();
			guideComment.Clear();

			// An empty speaker list clears the stored lines but starts nothing; talkData needs at
			// least as many entries as talkerSideList, or the indexing below throws.
			if (talkerSideList.Count > 0)
			{
				//読み込んだトークの発言者とコメントを格納
				Debug.LogWarning("Conversation~~ Start!");
				talkStart = true;
				talkNum = 0;
				talkNumMax = talkerSideList.Count;

				for (int i = 0; i < talkNumMax; i++)
				{
					talkerSide.Add(talkerSideList[i]);
					guideComment.Add(talkData[i]);
				}
				TextView("");

				guideGroup.SetActive(true);
				// The click button is enabled only once the fade-in completes.
				guideGroup.transform.GetComponent<CanvasGroup>().DOFade(1.0f, talkViewSpeed).OnComplete(() =>
					{
						clickButton.SetActive(true);
					});
				guideGroup.transform.DOLocalMoveY(0, talkViewSpeed);
				// Shows the first line at once; if a previous line is still pending, canClick is
				// false and this call returns without showing it.
				CharacterTalk();
			}
		}

		//チュートリアルトーク終了
		public  void GuideTalkEnd(){
			TextView("");

			leftCharacter.transform.DOLocalMoveX(leftBasePos.x, 0.1f);
			rightCharacter.transform.DOLocalMoveX(rightBasePos.x, 0.1f);

			guideGroup.transform.DOLocalMoveY(popupStartPosY, talkViewSpeed);
			// GuideDispEnd runs when the fade ends; by then talkStart is false unless a new talk
			// has started.
			guideGroup.transform.GetComponent<CanvasGroup>().DOFade(0, talkViewSpeed).OnComplete(() => {
				GuideDispEnd();
			});
			talkStart = false;
		}

		private void GuideDispEnd()
		{
			if (talkStart) { return; }

			guideGroup.SetActive(false);
		}

		//トークビュアークリック時呼び出して下さい。
		public void CharacterTalk()
		{
			if (!canClick)
			{
				return;
			}

			if (talkNum < talkNumMax)
			{
				//キャラ位置指定
				switch (talkerSide[talkNum])
				{
					// Speakers move 25 units toward the centre and fade in, while non-speakers
					// return to their base X and fade out; values outside 0 to 3 match no case and
					// leave the portraits as they were.
					case (int)TalkCharacter.Null:
						leftCharacter.transform.DOLocalMoveX(leftBasePos.x, talkViewSpeed);
						rightCharacter.transform.DOLocalMoveX(rightBasePos.x, talkViewSpeed);
						leftCharacterImage.DOFade(0, talkViewSpeed);
						rightCharacterImage.DOFade(0, talkViewSpeed);
						break;
					case (int)TalkCharacter.Left:
						leftCharacter.transform.DOLocalMoveX(leftBasePos.x + 25, talkViewSpeed);
						rightCharacter.transform.DOLocalMoveX(rightBasePos.x, talkViewSpeed);
						leftCharacterImage.DOFade(1, talkViewSpeed);
						rightCharacterImage.DOFade(0, talkViewSpeed);
						break;
					case (int)TalkCharacter.Right:
						leftCharacter.transform.DOLocalMoveX(leftBasePos.x, talkViewSpeed);
						rightCharacter.transform.DOLocalMoveX(rightBasePos.x - 25, talkViewSpeed);
						leftCharacterImage.DOFade(0, talkViewSpeed);
						rightCharacterImage.DOFade(1, talkViewSpeed);
						break;
					case (int)TalkCharacter.Both:
						leftCharacter.transform.DOLocalMoveX(leftBasePos.x + 25, talkViewSpeed);
						rightCharacter.transform.DOLocalMoveX(rightBasePos.x - 25, talkViewSpeed);
						leftCharacterImage.DOFade(1, talkViewSpeed);
						rightCharacterImage.DOFade(1, talkViewSpeed);
						break;
				}

				canClick = false;

				// talkNum is not advanced here; TextViewSetUp increments it after the delay, so
				// the next CharacterTalk reads the following entry.
				StartCoroutine(TextViewSetUp(talkViewSpeed, guideComment[talkNum]));
			}
			else
			{
				GuideTalkEnd();
				clickButton.SetActive(false);
				controller.GuideOut();
			}
		}

		//トークビュー開始
		private IEnumerator TextViewSetUp(float delayTime, string comment)
		{
			yield return new WaitForSeconds(delayTime);

			// Shows the entry at the current talkNum and then advances it, so the next click moves
			// on to the following line.
			TextView(guideComment[talkNum]);

			talkNum++;
			canClick = true;
		}

		//Text表示
		private void TextView(string text)
		{
            commentText.SetText(text);
        }
    }
}
