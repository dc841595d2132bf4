/*
 * Shows a tutorial overlay, which is a mask prefab created once under a serialized parent, with
 * conversation sequences and a button group drawn on it. Every public method goes through
 * GetTutorialMaskParts, so the first call of any of them creates the mask.
 * DestoryTutorialMaskParts lets the next call build a fresh one.
 */
using Alice.View.Tutorial;
using System.Collections.Generic;
using UnityEngine;

namespace Alice.ControllerExtension.Tutorial
{
	/// <summary>
	/// チュートリアルのマスクと会話を表示するコントロールエクステンション
	/// </summary>
	public class TutorialControllerExtension : MonoBehaviour
	{
		[SerializeField] private Transform tutorialMaskPartsParent;
		/// <summary>
		/// Holds the single live mask instance; it is null until first use and again after
		/// DestoryTutorialMaskParts.
		/// </summary>
		private GameObject tutorialMaskParts;

		public void SetTutorialMaskPartsWithTargetObjs(List<Transform> targetObjs = null, bool isTransparent = false)
		{
			var tempTutorialMaskPartsGameObject = GetTutorialMaskParts();
			// Targets are passed only when the list is non-empty, but the mask is created either
			// way.
			if (targetObjs != null && targetObjs.Count > 0)
				tempTutorialMaskPartsGameObject.GetComponent<TutorialMaskParts>().SetTargetObjsParts(targetObjs);

			// 背景色を透明にする設定チェック
			if (isTransparent)
			{
				// 透明でマスク設定
				var tempOldColor = tempTutorialMaskPartsGameObject.GetComponent<UnityEngine.UI.Image>().color;
				// Only the alpha changes and the Image's existing RGB is kept, so the background
				// becomes fully transparent.
				tempTutorialMaskPartsGameObject.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(tempOldColor.r, tempOldColor.g, tempOldColor.b, 0f);
			}
			else
			{
				// 半透明黒色でマスク設定
				var tempOldColor = tempTutorialMaskPartsGameObject.GetComponent<UnityEngine.UI.Image>().color;
				// An alpha of 0.8 leaves the background 80% opaque in the Image's current RGB.
				tempTutorialMaskPartsGameObject.GetComponent<UnityEngine.UI.Image>().color = new UnityEngine.Color(tempOldColor.r, tempOldColor.g, tempOldColor.b, 0.8f);
			}
		}

		/// <summary>
		/// When the list is null or empty, this only creates the mask, and OnConversationFinished
		/// is never called. Each call builds a new TutorialConversationLogic on the mask's
		/// transform.
		/// </summary>
		public void SetTutorialConversation(List<TutorialConversationData> tutorialConversationDataList = null, System.Action OnConversationFinished = null, float yPosion = 0f, bool destoryConversationParts = false)
		{
			// マスクパーツを取得
			var tempTutorialMaskPartsGameObject = GetTutorialMaskParts();
			
			// おしゃべり系を設定
			if(tutorialConversationDataList != null && tutorialConversationDataList.Count > 0)
			{
				var tempTutorialConversationLogicModel = new TutorialConversationLogic();
				tempTutorialConversationLogicModel.SetConversation(
					tutorialConversationDataList,
					tempTutorialMaskPartsGameObject.transform,
					() =>
					    {
						    // Conversation parts are removed before the caller's callback runs, so
						    // that callback already sees them gone.
						    if( destoryConversationParts )
						    {
							    tempTutorialConversationLogicModel.DestoryConversationParts();
						    }
						    if(OnConversationFinished != null)
						    {
						        OnConversationFinished();
						    }
						},
					(inTutorialConversationDataModelQueue) =>
					    {
					       // チュートリアル見せる前に呼ばれるコールバック関数処理したい場合はここに書いて。
					    },
					yPosion
				    );
			}
		}
		
		public void DestoryTutorialMaskParts()
		{
			if(tutorialMaskParts != null)
			{
				Destroy(tutorialMaskParts);
				// Clearing the field makes GetTutorialMaskParts build a new instance instead of
				// returning the destroyed one.
				tutorialMaskParts = null;
			}
		}
		
		private GameObject GetTutorialMaskParts()
		{
			/// 新しく作るのは1回だけ
			if (tutorialMaskParts  == null)
			{
				tutorialMaskParts = Instantiate(Resources.Load("Prefab/Alice/Tutorial/TutorialMaskParts")) as GameObject;
				tutorialMaskParts.transform.SetParent(tutorialMaskPartsParent, false);
				// Sibling index 0 makes the mask the first child, so later siblings under the same
				// parent draw over it.
				tutorialMaskParts.transform.SetSiblingIndex(0);
			}
			return tutorialMaskParts;
		}

		public void SwitchOnButtonGroupParts()
		{
			var tempTutorialMaskPartsGameObject = GetTutorialMaskParts();
			var tempTutorialMaskPartsModel = tempTutorialMaskPartsGameObject.GetComponent<TutorialMaskParts>();
			tempTutorialMaskPartsModel.SwitchOnButtonGroupParts(string.Empty, "OK", "Cancal");	
		}
	}
}
