/*
 * Filter popup for material cards that coordinates three button-group parts (attribute, weapon
 * type, rarity) and an on/off pair of objects for the material-card toggle. Each enable, the
 * cancel handler and the reset handler all route to OnSetAllResetButton, which resets every group
 * and puts the toggle in its off state.
 */
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using Alice.View.Card;

namespace Alice.View.CardMerge
{
	public class MaterailRefinePopupParts : Alice.View.Common.PopupView
	{
		//素材カード検索系
		[SerializeField] private GameObject materialCardOffButton = default( GameObject );
		[SerializeField] private GameObject materialCardOnButton = default( GameObject );
		
		//カード属性系パーツ
		[SerializeField] private AttributeParts attributeButtonGroup = default( AttributeParts );
		
		//武器タイプ系パーツ
		[SerializeField] private FavoriteWeponTypeParts favoriteWeponTypeButtonGroup = default( FavoriteWeponTypeParts );
		
		//レア度系パーツ
		[SerializeField] private RarityParts rarityButtonGroup = default( RarityParts );
		
		/// <summary>
		/// Because OnEnable resets, the filters start cleared each time the popup is activated,
		/// whatever was chosen before.
		/// </summary>
		private void OnEnable()
		{
			OnSetAllResetButton();
		}
		
		public void OnSetAllCancelButton()
		{
			OnSetAllResetButton();
		}
		
		public void OnSetAllResetButton()
		{
			attributeButtonGroup.OnSetAllResetButton();
			favoriteWeponTypeButtonGroup.OnSetAllResetButton();
			rarityButtonGroup.OnSetAllResetButton();
			
			//素材カード検索ボタンをオフにする
			OnSetMaterialCardButton(false);
		}
		
		public void OnSetMaterialCardButton(bool isMaterialCardButton)
		{
			// The two objects are always set to opposite states, so exactly one of the on and off
			// buttons is visible.
			materialCardOnButton.SetActive(isMaterialCardButton);
			materialCardOffButton.SetActive(!isMaterialCardButton);
		}
		
		
	}
}
