/*
 * Turns owned card data into full CardModel objects by joining each record with the card, skill,
 * art, protector skill and evolution master lists from their singleton repositories.
 * GetCardModelList asks the server for card data only when the local card data repository is
 * empty, then builds the models. The other public methods build from given data, a list of data
 * ids, a master id or a single CardDataModel. Each build reads the five master lists once per
 * call, joins them with linear FirstOrDefault scans and hands the matches to CardModelFactory. A
 * lookup that finds nothing leaves null in the model instead of failing.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Alice.Data.Mst;
using Aries.Common;
using Aries.Coroutines;
using Alice.Model.Skill;
using Alice.Model.Art;
using Aries.Http;
using Alice.Net.Http.Card;
using UnityEngine;
using RenvaNix.Util;

namespace Alice.Model.Card
{
    public class CardModelRepository : AriesSingleton<CardModelRepository>
    {
        /// <summary>
        /// A coroutine, so it must be yielded or passed to AriesCoroutine.Process; the callback
        /// receives the built list, and the optional onError receives the request errors.
        /// </summary>
        public IEnumerator GetCardModelList(Action<List<CardModel>> callback,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            var cardDataModelList = AriesSingleton<CardDataModelRepository>.Instance.GetAll();
            if (CollectionUtil.IsNullOrEmpty(cardDataModelList))
            {
                // The response object is not used; after the request the list is read again from
                // CardDataModelRepository.
                var isGetCard = false;
                CardApi.GetCardDataList(
                    res =>
                        {
                            cardDataModelList = AriesSingleton<CardDataModelRepository>.Instance.GetAll();
                            isGetCard = true;
                        }, errors =>
                        {
                            // The flag is also set on failure, so the WaitUntil below does not
                            // hang when the request reports an error.
                            isGetCard = true;
                            if (onError != null)
                            {
                                onError(errors);
                            }
                        });
                // Waits until the request has finished. If it fails, the callback gets the empty
                // list.
                yield return new WaitUntil(() => isGetCard);
            }
            
            // ToList forces the deferred query, so every CardModel is built here, before the
            // callback runs.
            var cardModelList = GetCardModelItrByCardData(cardDataModelList).ToList();
            callback(cardModelList);
        }

        /// <summary>
        /// The five master lists are read when this method is called, but the Select is deferred:
        /// models are built only when the result is enumerated, and each enumeration builds new
        /// CardModel objects.
        /// </summary>
        public IEnumerable<CardModel> GetCardModelItrByCardData( IEnumerable<CardDataModel> cardDataModelList)
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var skillMstModelList = AriesSingleton<SkillMstModelRepository>.Instance.GetAll();
            var artMstModelList = AriesSingleton<ArtMstModelRepository>.Instance.GetAll();
            var protectorSkillMstModelList = AriesSingleton<ProtectorSkillMstModelRepository>.Instance.GetAll();
            var cardEvolutionMstModelList = AriesSingleton<CardEvolutionMstModelRepository>.Instance.GetAll();

            return cardDataModelList.Select(
                model => GetCardModelById(model.cardDataRecord.cardMstId, cardMstModelList, skillMstModelList, artMstModelList, protectorSkillMstModelList, cardEvolutionMstModelList, model));
        }

        /// <summary>
        /// Narrows card data to the given ids through CardDataModelRepository and returns the same
        /// deferred sequence as GetCardModelItrByCardData.
        /// </summary>
        public IEnumerable<CardModel> GetCardModelItrByCardDataIdList( List<int> cardDataIdList)
        {
            var cardDataModelList = AriesSingleton<CardDataModelRepository>.Instance.GetByCardDataIdList( cardDataIdList );
            var itr = GetCardModelItrByCardData(cardDataModelList);
            return itr;
        }

        /// <summary>
        /// Joins one card with its masters. Example: a card master with frontSkillMstId 10 and
        /// autoSkillMstId 20 gets the skill masters whose SkillMstId is 10 and 20. If no card
        /// master has the given cardMstId, every linked model stays null, but a CardModel is still
        /// created around the data.
        /// </summary>
        private CardModel GetCardModelById(int cardMstId,
            IEnumerable<CardMstModel> cardMstModelList,
            IEnumerable<SkillMstModel> skillMstModelList,
            IEnumerable<ArtMstModel> artMstModelList,
            IEnumerable<ProtectorSkillMstModel> protectorSkillMstModelList,
            IEnumerable<CardEvolutionMstModel> cardEvolutionMstModelList,
            CardDataModel cardDataModel
            )
        {
            var cardMstModel = GetCardMstModel(cardMstId, cardMstModelList );
            SkillMstModel frontSkillMstModel = null;
            SkillMstModel autoSkillMstModel = null;
            SkillMstModel questAutoSkillMstModel = null;
            ArtMstModel gvgArtMstModel = null;
            ArtMstModel questArtMstModel = null;
            ProtectorSkillMstModel protectorSkillMstModel = null;
            CardEvolutionMstModel cardEvolutionMstModel = null;

            // Without a card master there are no ids to follow, so all linked lookups are skipped.
            if (cardMstModel != null)
            {
                //frontSkill
                var frontSkillMstId = cardMstModel.cardMstRecord.frontSkillMstId;
                // Front, auto and quest skills all search the same skill master list; only the id
                // read from the card record differs.
                frontSkillMstModel = skillMstModelList.FirstOrDefault(skillMstModel => skillMstModel.SkillMstId == frontSkillMstId);

                //autoSkill
                var autoSkillMstId = cardMstModel.cardMstRecord.autoSkillMstId;
                autoSkillMstModel = skillMstModelList.FirstOrDefault(skillMstModel => skillMstModel.SkillMstId == autoSkillMstId);

                //questSkill
                var questSkillMstId = cardMstModel.cardMstRecord.questSkillMstId;
                questAutoSkillMstModel = GetQuestSkillMstModel(questSkillMstId, skillMstModelList);
                
                //gvg art skill
                var gvgArtMstId = cardMstModel.cardMstRecord.artMstId;
                // GvG and quest arts both search the art master list, using artMstId and
                // questArtMstId respectively.
                gvgArtMstModel = GetGvgArtMstModel(gvgArtMstId, artMstModelList);
                
                //quest art skill
                var questArtMstId = cardMstModel.cardMstRecord.questArtMstId;
                questArtMstModel = GetQuestArtMstModel(questArtMstId, artMstModelList);

                //protector skill
                var protectorSkillMstId = cardMstModel.cardMstRecord.protectorSkillMstId;
                protectorSkillMstModel = protectorSkillMstModelList.FirstOrDefault(model => model.ProtectorSkillMstId == protectorSkillMstId);

                // cardEvolution
                var cardMstId_ = cardMstModel.cardMstRecord.cardMstId;
                // Evolution data is keyed by the card master id, which here equals the cardMstId
                // passed in, because GetCardMstModel matched on it.
                cardEvolutionMstModel = cardEvolutionMstModelList.FirstOrDefault(model => model.CardMstId == cardMstId_);
            }

            return AriesSingleton<CardModelFactory>.Instance.Create(cardDataModel, cardMstModel, frontSkillMstModel, autoSkillMstModel, questAutoSkillMstModel, gvgArtMstModel, questArtMstModel, protectorSkillMstModel, cardEvolutionMstModel);
        }

        /// <summary>
        /// Builds a model for a master id with no owned card; CardModelFactory.Create receives null
        /// for the data model.
        /// </summary>
        public CardModel GetCardModel(int cardMstId)
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var skillMstModelList = AriesSingleton<SkillMstModelRepository>.Instance.GetAll();
            var artMstModelList = AriesSingleton<ArtMstModelRepository>.Instance.GetAll();
            var protectorSkillMstModelList = AriesSingleton<ProtectorSkillMstModelRepository>.Instance.GetAll();
            var cardEvolutionMstModelList = AriesSingleton<CardEvolutionMstModelRepository>.Instance.GetAll();
            
            return GetCardModelById(cardMstId, cardMstModelList, skillMstModelList, artMstModelList, protectorSkillMstModelList, cardEvolutionMstModelList, null);
        }

        /// <summary>
        /// Reads cardDataModel.cardDataRecord directly, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        public CardModel GetCardModel( CardDataModel cardDataModel )
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var skillMstModelList = AriesSingleton<SkillMstModelRepository>.Instance.GetAll();
            var artMstModelList = AriesSingleton<ArtMstModelRepository>.Instance.GetAll();
            var protectorSkillMstModelList = AriesSingleton<ProtectorSkillMstModelRepository>.Instance.GetAll();
            var cardEvolutionMstModelList = AriesSingleton<CardEvolutionMstModelRepository>.Instance.GetAll();

            return GetCardModelById(cardDataModel.cardDataRecord.cardMstId, cardMstModelList, skillMstModelList, artMstModelList, protectorSkillMstModelList, cardEvolutionMstModelList, cardDataModel);
        }
        
		/// <summary>
		/// Like GetCardModel(int), but builds through CreateMakeData, which takes no CardDataModel
		/// at all.
		/// </summary>
		public CardModel MakeCardModel(int cardMstId)
        {
            var cardMstModelList = AriesSingleton<CardMstModelRepository>.Instance.GetAll();
            var skillMstModelList = AriesSingleton<SkillMstModelRepository>.Instance.GetAll();
            var artMstModelList = AriesSingleton<ArtMstModelRepository>.Instance.GetAll();
            var protectorSkillMstModelList = AriesSingleton<ProtectorSkillMstModelRepository>.Instance.GetAll();
            var cardEvolutionMstModelList = AriesSingleton<CardEvolutionMstModelRepository>.Instance.GetAll();
            
            return MakeCardModelById(cardMstId, cardMstModelList, skillMstModelList, artMstModelList, protectorSkillMstModelList, cardEvolutionMstModelList);
        }
        
        /// <summary>
        /// Same joins as GetCardModelById; only the final factory call differs.
        /// </summary>
        private CardModel MakeCardModelById(int cardMstId,
            IEnumerable<CardMstModel> cardMstModelList,
            IEnumerable<SkillMstModel> skillMstModelList,
            IEnumerable<ArtMstModel> artMstModelList,
            IEnumerable<ProtectorSkillMstModel> protectorSkillMstModelList,
            IEnumerable<CardEvolutionMstModel> cardEvolutionMstModelList
        )
        {
            var cardMstModel = GetCardMstModel(cardMstId, cardMstModelList);
            SkillMstModel frontSkillMstModel = null;
            SkillMstModel autoSkillMstModel = null;
            SkillMstModel questAutoSkillMstModel = null;
            ArtMstModel gvgArtMstModel = null;
            ArtMstModel questArtMstModel = null;
            ProtectorSkillMstModel protectorSkillMstModel = null;
            CardEvolutionMstModel cardEvolutionMstModel = null;

            if (cardMstModel != null)
            {
                //frontSkill
                var frontSkillMstId = cardMstModel.cardMstRecord.frontSkillMstId;
                frontSkillMstModel = skillMstModelList.FirstOrDefault(skillMstModel => skillMstModel.SkillMstId == frontSkillMstId);

                //autoSkill
                var autoSkillMstId = cardMstModel.cardMstRecord.autoSkillMstId;
                autoSkillMstModel = skillMstModelList.FirstOrDefault(skillMstModel => skillMstModel.SkillMstId == autoSkillMstId);

                //questSkill
                var questSkillMstId = cardMstModel.cardMstRecord.questSkillMstId;
                questAutoSkillMstModel = GetQuestSkillMstModel(questSkillMstId, skillMstModelList);
                
                //gvg art skill
                var gvgArtMstId = cardMstModel.cardMstRecord.artMstId;
                gvgArtMstModel = GetGvgArtMstModel(gvgArtMstId, artMstModelList);
                
                //quest art skill
                var questArtMstId = cardMstModel.cardMstRecord.questArtMstId;
                questArtMstModel = GetQuestArtMstModel(questArtMstId, artMstModelList);

                //protector skill
                var protectorSkillMstId = cardMstModel.cardMstRecord.protectorSkillMstId;
                protectorSkillMstModel = protectorSkillMstModelList.FirstOrDefault(model => model.ProtectorSkillMstId == protectorSkillMstId);

                // cardEvolution
                var cardMstId_ = cardMstModel.cardMstRecord.cardMstId;
                cardEvolutionMstModel = cardEvolutionMstModelList.FirstOrDefault(model => model.CardMstId == cardMstId_);
            }

            return AriesSingleton<CardModelFactory>.Instance.CreateMakeData(cardMstModel, frontSkillMstModel, autoSkillMstModel, questAutoSkillMstModel, gvgArtMstModel, questArtMstModel, protectorSkillMstModel, cardEvolutionMstModel);
        }
        
        /// <summary>
        /// If master ids repeat, the first match wins; returns null when none match.
        /// </summary>
        private CardMstModel GetCardMstModel(int cardMstId, IEnumerable<CardMstModel> cardMstModelList)
        {
            return cardMstModelList
                .Where(cardMstModel => cardMstModel.cardMstRecord.cardMstId == cardMstId)
                .FirstOrDefault();
        }

        /// <summary>
        /// Looks up by whatever id is passed in, which both callers read from questSkillMstId.
        /// </summary>
        private SkillMstModel GetQuestSkillMstModel(int autoSkillMstId, IEnumerable<SkillMstModel> skillMstModelList)
        {
            return skillMstModelList
                .Where(skillMstModel => skillMstModel.SkillMstId == autoSkillMstId)
                .FirstOrDefault();
        }
        
        /// <summary>
        /// Same search as GetQuestArtMstModel; only the id the caller passes decides which art is
        /// found.
        /// </summary>
        private ArtMstModel GetGvgArtMstModel(int gvgArtMstId, IEnumerable<ArtMstModel> artMstModelList)
        {
            return artMstModelList.FirstOrDefault(artMstModel => artMstModel.ArtMstId == gvgArtMstId);
        }
        
        private ArtMstModel GetQuestArtMstModel(int questArtMstId, IEnumerable<ArtMstModel> artMstModelList)
        {
            return artMstModelList.FirstOrDefault(artMstModel => artMstModel.ArtMstId == questArtMstId);
        }

        /// <summary>
        /// With CardType.None, the default, every entry is kept, nulls included. With any other
        /// type, only non-null models whose CardType matches are kept. Example: filtering [a
        /// LimitBreakMaterial card, null, a card of another type] by LimitBreakMaterial returns a
        /// one-item list.
        /// </summary>
        public List<CardModel> FilterModelByCardType( List<CardModel> cardModelList, CardType cardType = CardType.None )
        {
            var result = cardModelList
                .Where( cardModel => { return cardType != CardType.None ? cardModel != null ? cardModel.CardType == cardType : false : true; } )
                .ToList();
            return result;
        }
    }
}    
