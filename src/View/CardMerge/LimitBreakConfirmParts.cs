/*
 * Puts the card status and skill status parts of the limit break confirm screen into their limit
 * break view mode, and exposes the skill status part so other code can fill it.
 */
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

namespace Alice.View.CardMerge
{
	/// <summary>
	/// 限界突破確認画面のユーザー入力画面
	/// </summary>
    public class LimitBreakConfirmParts : MonoBehaviour
    {
		[SerializeField] private CardStatus cardStatus;
		[SerializeField] private CardSkillStatus cardSkillStatus;

		public CardSkillStatus CardSkillStatus
		{
			get { return cardSkillStatus; }
		}

		/// <summary>
		/// Switches both parts in one call; neither part receives card data here.
		/// </summary>
		public void Initialize() 
		{
			cardSkillStatus.SetLimitBreakConfirmViewType();
			cardStatus.SetLimitBreakConfirmViewType();
		}
    }
}
