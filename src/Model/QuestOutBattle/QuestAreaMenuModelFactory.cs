/*
 * Assembles the menu model for one quest map from caller-supplied area, movie, character and user
 * data. It adds master, config and effect state that it fetches itself. Two of the effect flags
 * are consumed on the way: they are read, then marked done in the effect repository, and the menu
 * built here still carries the values read.
 */
using System.Collections.Generic;
using Alice.Data.Mst;
using Alice.Data.QuestOutBattle;
using Alice.Model.Card;
using Alice.Model.Character;
using Alice.Model.Config;
using Alice.Model.User;
using Aries.Common;


namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaMenuModelFactory: AriesSingleton<QuestAreaMenuModelFactory>
    {

        /// <summary>
        /// Createmethod
        /// </summary>
        public QuestAreaMenuModel Create(
            int questMapMstId,
            bool canHardMode,
            bool enableForceAreaRelease,
            List<QuestAreaModel> questAreaModelList,
            QuestAreaMovieDataModel questAreaMovieDataModel,
            List<CharacterModel> characterModelList,
            UserModel userModel)
        {
            AliceQuestMapMstModel aliceQuestMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByQuestMapMstId(questMapMstId);
            List<QuestAreaCharacterPercentModel> questAreaCharacterPercentModelList =
                QuestAreaCharacterPercentModelRepository.Instance.GetAll();
            QuestAreaWindowTextConfigModel questAreaWindowTextConfigModel = ConfigRepository.Instance.GetQuestAreaWindowTextConfigModel();
            QuestOutBattleEffectModel questOutBattleEffectModel = QuestOutBattleEffectModelRepository.Instance.Get();

            // All three flags are copied before the Done calls below, so the menu receives the
            // values held before those calls.
            bool areaRelease = questOutBattleEffectModel.DoReleaseNewMap;
            bool doReleaseNewArea = questOutBattleEffectModel.DoReleaseNewArea;
            bool doNoticeMovie = questOutBattleEffectModel.DoNoticeMovie;

            // Only the new-area and notice-movie effects are marked done here; the new-map flag is
            // passed on without being marked.
            QuestOutBattleEffectModelRepository.Instance.DoneNewAreaEffect();
            QuestOutBattleEffectModelRepository.Instance.DoneNoticeMovieEffect();
            
            QuestAreaMenuModel questAreaMenuModel =
                new QuestAreaMenuModel(
                    canHardMode, 
                    enableForceAreaRelease, 
                    aliceQuestMapMstModel, 
                    questAreaModelList, 
                    questAreaMovieDataModel, 
                    characterModelList, 
                    questAreaCharacterPercentModelList, 
                    userModel,
                    areaRelease,
                    doReleaseNewArea,
                    doNoticeMovie,
                    questAreaWindowTextConfigModel);
            return questAreaMenuModel;
        }
    }
}
