/*
 * Builds CardModel objects by passing arguments straight to CardModel constructors, and finds the
 * card in the leading main-deck slot of the GvG or quest deck. That lookup is a coroutine that
 * chains three repository calls. It waits for the deck list, then starts the deck detail and card
 * list requests together and waits for both. Finally it matches the two results by CardDataId and
 * hands the match to the caller's callback instead of returning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Aries.Coroutines;
using Aries.Http;
using UniRx;
using UnityEngine;
using Alice.Model.Card;
using Alice.Model.Skill;
using Alice.Model.Art;
using Alice.Model.Deck;
using Alice.Net.Http.Card;
using RenvaNix.Util;

namespace Alice.Model.Card
{
	public class CardModelFactory : AriesSingleton<CardModelFactory>
	{
		/// <summary>
		/// Builds a model from owned card data plus every linked master record; CardModelRepository
		/// passes null for any master its lookup did not find.
		/// </summary>
		public CardModel Create(CardDataModel cardDataModel, CardMstModel cardMstModel, SkillMstModel frontSkillMstModel, SkillMstModel autoSkillMstModel, SkillMstModel questSkillMstModel, ArtMstModel gvgArtMstModel, ArtMstModel questArtMstModel, ProtectorSkillMstModel protectorSkillMstModel, CardEvolutionMstModel cardEvolutionMstModel)
		{
			return new CardModel(cardDataModel, cardMstModel, frontSkillMstModel, autoSkillMstModel, questSkillMstModel, gvgArtMstModel, questArtMstModel, protectorSkillMstModel, cardEvolutionMstModel);
		}
		
		/// <summary>
		/// Same as Create but without a CardDataModel, for a card built from master data alone, as
		/// MakeCardModelById does.
		/// </summary>
		public CardModel CreateMakeData(CardMstModel cardMstModel, SkillMstModel frontSkillMstModel, SkillMstModel autoSkillMstModel, SkillMstModel questSkillMstModel, ArtMstModel gvgArtMstModel, ArtMstModel questArtMstModel, ProtectorSkillMstModel protectorSkillMstModel, CardEvolutionMstModel cardEvolutionMstModel)
		{
			return new CardModel(cardMstModel, frontSkillMstModel, autoSkillMstModel, questSkillMstModel, gvgArtMstModel, questArtMstModel, protectorSkillMstModel, cardEvolutionMstModel);
		}

		public CardModel CreateByDataAndMst( CardDataModel cardDataModel, CardMstModel cardMstModel )
        {
            return new CardModel( cardDataModel, cardMstModel );
        }
		
		//立ち絵系で使うのはgvg用アバター武器だけなので固定で作成する.
		public void CreateGvgAvatarWeaponCardModel(Action<CardModel> callback)
		{
			// Returns as soon as the coroutine is handed to AriesCoroutine.Process; the callback
			// runs later and may receive null.
			AriesCoroutine.Process(CreateAvatarWeaponCardModelByUseFlag(true, callback));
		}

		public void CreateQuestAvatarWeaponCardModel(Action<CardModel> callback)
		{
			AriesCoroutine.Process(CreateAvatarWeaponCardModelByUseFlag(false, callback));
		}
		
		private IEnumerator CreateAvatarWeaponCardModelByUseFlag(bool isGvg, Action<CardModel> callback)
		{
			Func<DeckModel, bool> condition;
			// The flag only chooses which deck flag is tested; the first deck in the list with
			// that flag is used.
			if (isGvg)
			{
				condition = (model) => model.IsGvg == true;
			}
			else
			{
				condition = (model) => model.IsQuest == true;
			}
			
			bool isFinishGetDeckModel = false;
			DeckModel deckModel = null;
			AriesCoroutine.Process( 
				AriesSingleton<DeckModelRepository>.Instance.GetDeckModelList( res =>
				{
					isFinishGetDeckModel = true;
					deckModel = res.FirstOrDefault( condition );
				})
			);
			yield return new WaitUntil(() => isFinishGetDeckModel);

			bool isFinishGetDeckDetail = false;
			DeckDetailModel deckDetailModel = null;
			// Started without waiting so that the deck detail and card list requests overlap; the
			// WaitUntil below covers both.
			AriesCoroutine.Process(
				AriesSingleton<DeckDetailModelRepository>.Instance.GetDeckDetailModelList( deckModel.DeckDataId, res =>
					{
						isFinishGetDeckDetail = true;
						// Takes the first entry at position 0 that is not a sub-deck and has a
						// non-zero CardDataId.
						deckDetailModel = res.Where( model => ( model.Position == 0 && model.IsSubDeck == false && model.CardDataId != 0 ) ).FirstOrDefault();
					
					} )
				);
			
			bool isFinishGetCard = false;
			List<CardModel> cardModelList = new List<CardModel>(); 
			AriesCoroutine.Process(
				AriesSingleton<CardModelRepository>.Instance.GetCardModelList(
					(res) =>
						{
							isFinishGetCard = true;
							cardModelList = res;
						}
					)
				);
			yield return new WaitUntil(() => isFinishGetDeckDetail && isFinishGetCard);
			
			// Null when no slot matched or when no card in the list has that CardDataId.
			CardModel cardModel = deckDetailModel == null ? null : cardModelList.Where( model => ( model.CardDataId == deckDetailModel.CardDataId ) ).FirstOrDefault();
			callback( cardModel );
		}

	}
	
}
