/*
 * Drives the header of the merge base selection screen: the title, tab buttons, material count,
 * sort label, and the refine and number-switch toggles. Initialize selects tab 0 and sets the
 * title by page type, and hides the protector tab menu for limit break. The other methods are
 * setters that the owning screen calls independently, and each one writes a single widget.
 */
using Alice.Controller.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Card;
using UniRx;

namespace Alice.View.CardMerge
{
    /// <summary>
    /// 合成ベース選択TabMenuビュー
    /// </summary>
    public class BaseMaterialSelectionHeaderParts : MonoBehaviour
    {
		//数値切り替えボタン
		[SerializeField, Header("数値切替")] private Toggle baseSelectionNumberValueChangeButtonToggle;
		//絞込みボタン
		[SerializeField, Header("絞り込み")] private Toggle baseSelectionRefineButtonToggle;
        //素材数の表示
        [SerializeField, Header("素材数")] private Text materialCountValueText;
        [SerializeField] private GameObject materialCountValueParts;

        //ソートの表示
        [SerializeField, Header("並び替え")] private Text materialSortingValueText;

		//タブボタン群
		[SerializeField, Header("タブボタン")] private GameObject[] materialOnButtonList;
        [SerializeField] private GameObject[] materialOffButtonList;

		//画面名表示テキスト
		[SerializeField, Header("タイトルテキスト")] private Text titleText;

		[SerializeField] private GameObject baseSelectionWeponTabMenu;
		[SerializeField] private GameObject baseSelectionProtectorTabMenu;
		[SerializeField] private GameObject baseSelectionArtTabMenu;

        public void Initialize(CardBaseSelectionController.PageType pageType)
        {
			OnSetMaterialCardTypeTabButtonView( 0 );
			SetBaseMaterialSelectionView(pageType);
        }

		/// <summary>
		/// Page types not listed leave the title text as it was. The protector menu hidden for
		/// LimitBreak is not reactivated anywhere in this class.
		/// </summary>
		void SetBaseMaterialSelectionView(CardBaseSelectionController.PageType pageType)
		{
            switch (pageType)
            {
                case CardBaseSelectionController.PageType.Merge:
                    titleText.text = "選擇進行強化的對象";
                    break;
                case CardBaseSelectionController.PageType.LimitBreak:
					titleText.text = "選擇進行突破界限的對象";
					// 限界突破はメニューを削る
					baseSelectionProtectorTabMenu.SetActive( false );
                    break;
                case CardBaseSelectionController.PageType.Evolution:
                    titleText.text = "選擇進行進化的對象";
                    break;
            }
		}

		/// <summary>
		/// 素材数総数値の表示
		/// </summary>
		public void SetMaterialCountValueView(int materialCountValueNum, int materialCountMaxValueNum)
		{
			// Negative counts log an error and keep the previous text. For example, 3 and 20
			// display as 3/20.
			if ( materialCountValueNum < 0 || materialCountMaxValueNum < 0 )
			{
				Debug.LogError("値が存在いない");
				return;
			}

			materialCountValueText.text =  materialCountValueNum.ToString() + "/" + materialCountMaxValueNum.ToString();
		}

		/// <summary>
		/// 素材数総枚数表示領域の表示ON/OFF
		/// </summary>
		public void SetActiveMaterialCountValueView( bool isActive )
		{
			materialCountValueParts.SetActive( isActive );
		}

		public void OnSetMaterialCardTypeTabButtonView(int materialCardType)
        {
			// Tab i is on only when i equals materialCardType; an index outside the list leaves
			// every off button shown. materialOnButtonList must be at least as long as
			// materialOffButtonList.
			for (int i = 0; i < materialOffButtonList.Length; ++i)
            {
				materialOffButtonList [i].SetActive( i != materialCardType );
				materialOnButtonList [i].SetActive( i == materialCardType );
            }
        }

		/// <summary>
		/// 並び順テキストにソートと並び順を設定します
		/// </summary>
		public void SetSortingValueView(CardSortingType cardSortingType, CardOrderType cardOrderType)
		{
			// The order string is looked up using both the order type and the sorting type, and is
			// joined to the sort string with " | ".
			materialSortingValueText.text = CardListExtensionModel.GetCardSortingTypeString(cardSortingType) + " | " + CardListExtensionModel.GetCardOrderTypeString(cardOrderType, cardSortingType);
		}

		//絞り込みボタンを有効にするか
		public void SetRefineButtonToggleOn(bool isOn)
		{
			// Setting Toggle.isOn raises the toggle's onValueChanged event when the value changes,
			// so listeners run just as they would for a click.
			baseSelectionRefineButtonToggle.isOn = isOn;
		}

		public void SetNumberValueChangeButtonToggleOn(bool isOn)
		{
			baseSelectionNumberValueChangeButtonToggle.isOn = isOn;
		}
    }
}
