/*
 * Shows the row of material cards chosen for a merge, with before and after values for cost,
 * experience, medals and material count. Initialize fills the card slots and resets the before
 * values, and PreMerge then fills the after values from a preview model. FixedUpdate shows or
 * hides the scroll arrows based on the scrollbar position, and OnSetCardGroupScrollButon tweens
 * the content to a given x.
 */
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using Alice.View.Card;
using Alice.Model.Card;
using Aries.Common;
using Alice.Model.Item;
using UnityEngine.UI;
using Alice.Model.Collection;
using Alice.Model.User;
using Alice.Model.CardMerge;

namespace Alice.View.CardMerge
{
	/// <summary>
	/// 素材装備テーブル
	/// </summary>
    public class CardMergeMaterial : MonoBehaviour
    {
		[SerializeField] private Transform cardImageGroupLeftParts;
		[SerializeField] private Scrollbar scrollbarHorizontal;

		[SerializeField] private GameObject cardGroupRightArrowButton;
		[SerializeField] private GameObject cardGroupLeftArrowButton;
		[SerializeField] private GameObject scrollContent;

		[SerializeField] private GameObject scrollViewHorizontal;

        [SerializeField] private GameObject cardMergeEnableButton;
        [SerializeField] private GameObject cardMergeDisableButton;

		[SerializeField] private Sprite cardSelectBackgroundImage;

        [SerializeField, Header("経験値")] ExperienceValue experienceValue;
        [SerializeField] AfterExperienceValue afterExperienceValue;
        [SerializeField, Header("メダル")] MedalValue medalValue;
        [SerializeField] AfterMedalValue afterMedalValue;
        [SerializeField, Header("コスト")] CostMoneyValue costMoneyValue;
        [SerializeField] AfterCostMoneyValue afterCostMoneyValue;
        [SerializeField, Header("枚数")] MaterialCountValue materialCountValueValue;
        [SerializeField] AfterMaterialCountValue afterMaterialCountValueValue;

		/// <summary>
		/// Upper limit shown after the slash in the count display; it is public, so the inspector
		/// can override 20.
		/// </summary>
		public int materialCountmaxNum = 20;

		public void Initialize( List<CardModel> cardModelList )
        {
			SetMaterialcardImage( cardModelList );

            //値初期化
            costMoneyValue.SetMoneyValueView(0);
            experienceValue.SetExperienceValueView(0);
            medalValue.SetMedalValueView(0);

            //素材枚数表示設定
            if (cardModelList.Count == 0)
            {
                materialCountValueValue.SetMaterialCountValueView(0, materialCountmaxNum);
            }
            else
            {
                afterMaterialCountValueValue.SetAfterMaterialCountValueView(cardModelList.Count, materialCountmaxNum);
            }
        }

        /// <summary>
        /// 合成前のコストとメダルの値を設定する
        /// </summary>
        /// <param name="cardPreMergeDataModel"></param>
        public void PreMerge(CardPreMergeDataModel cardPreMergeDataModel, int medalCount)
        {
			//合成後の値に設定
            afterCostMoneyValue.SetAfterMoneyValueView(cardPreMergeDataModel.CostMoney);
            afterMedalValue.SetMedalValueView(medalCount);
			
            afterExperienceValue.SetAfterExperienceyValueView(cardPreMergeDataModel.AdditionalExp);
        }

        void FixedUpdate()
        {
			//左端の場合
			cardGroupRightArrowButton.SetActive(scrollbarHorizontal.value < 0.1);

			//右端の場合
			cardGroupLeftArrowButton.SetActive(scrollbarHorizontal.value > 0.9);
        }

		public void OnSetCardGroupScrollButon(int scrollPos)
		{
			// Positive values log an error and do nothing. For example, -300 tweens the content to
			// (-300, -154, 0) over one second with an OutQuad ease; y always stays at -154.
			if( scrollPos > 0 )
			{
				Debug.LogError("値が存在しない", this);
				return;
			}

			scrollContent.transform.DOLocalMove(new Vector3(scrollPos, -154, 0), 1.0f).SetEase(Ease.OutQuad);
		}

		/// <summary>
		/// 素材装備の表示
		/// </summary>
		private void SetMaterialcardImage(List<CardModel> cardModelList)
        {
			int i = 0;
			foreach (Transform cardComponent in cardImageGroupLeftParts)
			{
				// Slots past the end of the list get null, and models past the slot count are not
				// shown. With 3 models and 20 slots, slots 0 to 2 get cards and slots 3 to 19 get
				// null.
				CardModel cardModel = i < cardModelList.Count ? cardModelList[i] : null;
				cardComponent.GetComponent<CardView>().InitializeMergeTopMaterial( cardModel );
				i++;
			}
        }
		
		public void StartMaterialAnimation(){
		
			// Animates every child slot, including those given null by SetMaterialcardImage; each
			// child needs a CardView.
			foreach (Transform cardComponent in cardImageGroupLeftParts)
			{
				cardComponent.GetComponent<CardView>().StartMaterialAnimation();
			}
		}
    }
}
