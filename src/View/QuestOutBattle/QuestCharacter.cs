using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
	public class QuestCharacter : MonoBehaviour
	{
		/// <summary> ストーリーのキャラクター画像 </summary>
		[SerializeField] private Image questCharacterImage = default;

		/// <summary> ストーリーのキャラ名（ボタン名で代用） </summary>
		[SerializeField] private Text characterButtonName = default;

		/// <summary> 外側のMaskキャンバスを有効にします。上下のマスクの前に表示したい時、エフェクト 等いろいろ。。。</summary>
		[SerializeField] private Canvas frameCanvas;

		/// <summary> Awake </summary> 
		private void Awake()
		{
			// 一旦非表示にしておく。
			questCharacterImage.gameObject.SetActive(false);
		}

		/// <summary> 表示 </summary>
		public void Show()
		{
			questCharacterImage.gameObject.SetActive(true);
		}

		/// <summary> ストーリー選択 キャラ画像表示 </summary>
		public void SetQuestCharacterImageView(Sprite image)
		{
			// When no image is assigned the call does nothing and Show is skipped too.
			if (questCharacterImage != null)
			{
				questCharacterImage.sprite = image;
				Show();
			}
		}

		/// <summary> ストーリー選択 キャラ名表示 ボタン名で対応。</summary>
		public void SetQuestCharacterButtonName(string name)
		{
			if (characterButtonName != null)
			{
				characterButtonName.text = name;
			}
		}

		/// <summary>外側のMaskキャンバスを有効にします。上下のマスクの前に表示したい時、エフェクト 等いろいろ。。。</summary>
		public void SwitchOnFrameCanvas()
		{
			// Unlike the other setters there is no null check, so the frame canvas has to be
			// assigned.
			frameCanvas.enabled = true;
		}
	}
}
