/*
 * Button that remembers a character unique id from SetData and, on click, passes it to the popup
 * handler along with the sprite currently on characterImage. The sprite is read at click time, so
 * any later image change is what the handler receives.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using Alice.EventHandler.QuestOutBattle;

namespace Alice.View.QuestOutBattle
{
	public class QuestCharacterShowPopupButton : BaseButton<IQuestCharacterShowPopupButtonEventHandller>
	{
		/// <summary>キャラクターの画像</summary>
		[SerializeField] private Image characterImage = default;

		/// <summary>キャラクターのユニークID</summary>
		private int characterUniqueId;

		/// <summary>
		/// キャラクターのユニークIDをキャッシュ
		/// </summary>
		public void SetData(int characterUniqueId)
		{
			this.characterUniqueId = characterUniqueId;
		}

		/// <summary> 表示 </summary>
		public override void Execute(IQuestCharacterShowPopupButtonEventHandller controller)
		{
			controller.OnClickCharacterShowPopup(characterUniqueId, characterImage.sprite);
		}
	}
}
