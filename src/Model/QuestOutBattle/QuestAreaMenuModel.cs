/*
 * Builds the data behind a quest area menu: the map, its per-character areas, characters,
 * percentages and window text, plus flags that choose which release effects to play. The
 * constructor stores everything and then flags newly reached areas, so that flagging happens
 * exactly once per instance. Most queries filter QuestAreaModelList by character order number,
 * unique id or area number. Several members also read shared singleton repositories (the stored
 * user quest data, the area group master data and the known-area list), so their results depend on
 * that stored state when they are called. UpdateKnownAreaData writes the known-area list that
 * DoForceAreaReleaseEffect and GetLastNormalQuestOrderNo read, so calling it first changes what
 * those two return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using Alice.Model.Config;
using Alice.Model.Character;
using Alice.Model.User;

namespace Alice.Model.QuestOutBattle
{
    public class QuestAreaMenuModel
    {
        /// <summary>
        /// Read only by DoForceAreaReleaseEffect; when false, that property is always false.
        /// </summary>
        private bool enableForceAreaRelease;

        public QuestAreaMenuModel(
            bool canHardMode,
            bool enableForceAreaRelease,
            AliceQuestMapMstModel aliceQuestMapMstModel,
            List<QuestAreaModel> questAreaModelList,
            QuestAreaMovieDataModel questAreaMovieDataModel,
            List<CharacterModel> characterModelList,
            List<QuestAreaCharacterPercentModel> questAreaCharacterPercentModelList,
            UserModel userModel,
            bool doMapReleseEffect,
            bool doAreaReleseEffect,
            bool doNoticeMovie,
            QuestAreaWindowTextConfigModel questAreaWindowTextConfigModel)
        {
            CanHardMode = canHardMode;
            AliceQuestMapMstModel = aliceQuestMapMstModel;
            QuestAreaModelList = questAreaModelList;
            QuestAreaMovieDataModel = questAreaMovieDataModel;            
            CharacterModelList = characterModelList;
            QuestAreaCharacterPercentModelList = questAreaCharacterPercentModelList;
            UserModel = userModel;
            QuestAreaWindowTextConfigModel = questAreaWindowTextConfigModel;
            DoMapReleseEffect = doMapReleseEffect;
            DoAreaReleseEffect = doAreaReleseEffect;
            DoNoticeMovie = doNoticeMovie;
            this.enableForceAreaRelease = enableForceAreaRelease;

            // Must run after every property above is assigned, because it reads DoAreaReleseEffect
            // and QuestAreaModelList; it may mark some area models as newly released.
            SetIsNewReleseArea();
        }

        public bool CanHardMode { get; private set; }
        public AliceQuestMapMstModel AliceQuestMapMstModel { get; private set; }
        public List<QuestAreaModel> QuestAreaModelList { get; private set; }
        public QuestAreaMovieDataModel QuestAreaMovieDataModel { get; private set; }
        public List<CharacterModel> CharacterModelList { get; private set; }
        public List<QuestAreaCharacterPercentModel> QuestAreaCharacterPercentModelList { get; private set; }
        public UserModel UserModel { get; private set; }
        public QuestAreaWindowTextConfigModel QuestAreaWindowTextConfigModel { get; private set; }
        public bool DoMapReleseEffect { get; private set; }
        public bool DoAreaReleseEffect { get; private set; }
        public bool DoNoticeMovie { get; private set; }

        public int GetCharacterUniqueIdByCharacterOrderNo(int characterOrderNo)
        {
            // The first area in list order with this order number supplies the id; no match gives
            // 0.
            var model = QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterOrderNo == characterOrderNo; } ).FirstOrDefault();

            if (model == null)
            {
                return 0;
            }

            return model.AliceQuestAreaGroupMstModel.CharacterUniqueId;
        }

        public CharacterModel GetCharacterModelByCharacterUniqueId(int characterUniqueId)
        {
            // FirstOrDefault gives the type's default when no character has this unique id.
            return CharacterModelList.Where(model => { return model.CharacterUniqueId == characterUniqueId; }).FirstOrDefault();
        }

        public string GetQuestAreaWindowText(int characterUniqueId)
        {
            // The text is chosen by both the character and the current map's MapGroup.
            return QuestAreaWindowTextConfigModel.GetText(characterUniqueId, AliceQuestMapMstModel.MapGroup);
        }

        public QuestAreaModel GetAreaModelByOrderNoAndAreaNo(int orderNo, int areaNo)
        {
            // Takes the first match in list order; IsComingSoonByOrderNoAndAreaNo treats no match
            // as coming soon.
            return QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterOrderNo == orderNo && model.AliceQuestAreaGroupMstModel.QuestAreaNo == areaNo; }).FirstOrDefault();
        }

        // クエストエリアモデルに入ってるキャラのエリア情報を返す
        public List<QuestAreaModel> GetAreaModelListByCharacterUniqueId(int characterUniqueId)
        {
            // OrderBy is stable, so areas with the same area number keep their list order.
            return QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterUniqueId == characterUniqueId; }).OrderBy(model => { return model.AliceQuestAreaGroupMstModel.QuestAreaNo; }).ToList();
        }

        public int GetNowAreaNoByCharacterUniqueId(int characterUniqueId)
        {
            // Starts at 1, so a character with no areas, or whose first area is not yet cleared,
            // is at area 1.
            var areaNo = 1;
            var areaModelList = QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterUniqueId == characterUniqueId; }).ToList();
            // Walks the character's areas in list order without sorting and stops at the first
            // blocker. Example: areas 1, 2, 3 with statuses Clear, Complete, then anything else
            // gives 2, then 3, then stops, returning 3.
            foreach (var model in areaModelList)
            {
                // Areas at or beyond lastAreaNo end the walk, and the last value set is an area
                // number below it plus 1, so the result never exceeds lastAreaNo.
                if (model.AliceQuestAreaGroupMstModel.QuestAreaNo >= global::Alice.Config.QuestOutBattleDefine.lastAreaNo)
                {
                    break;
                }

                if (model.QuestAreaDataModel.AreaStatus != QuestAreaStatus.Clear &&
                    model.QuestAreaDataModel.AreaStatus != QuestAreaStatus.Complete)
                {
                    break;
                }

                areaNo = model.AliceQuestAreaGroupMstModel.QuestAreaNo + 1;
            }

            return areaNo;
        }

        public QuestAreaCharacterPercentModel GetQuestAreaCharacterPercentModelCharacterUniqueId(int characterUniqueId)
        {
            return QuestAreaCharacterPercentModelList.Where(model => { return model.CharacterUniqueId == characterUniqueId; }).FirstOrDefault();
        }

        /// <summary>
        /// Keeps the order numbers, from the area group entries of the last area shown in the menu,
        /// whose areas below lastAreaNo are all Clear or Complete.
        /// </summary>
        public List<int> GetMapReleseEffectOrderNoList()
        {
            var orderNoList = new List<int>();
            var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            var listByAreaGroup = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(storedDataModel.LastAreaMstIdForDisplayAreaMenu);

            foreach (var areaGroupMstModel in listByAreaGroup)
            {
                var nowList = QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterOrderNo == areaGroupMstModel.CharacterOrderNo; }).Where(model => { return model.AliceQuestAreaGroupMstModel.QuestAreaNo < global::Alice.Config.QuestOutBattleDefine.lastAreaNo; }).ToList();
                // Any is false on an empty list, so an order number with no areas below lastAreaNo
                // counts as fully cleared.
                if (nowList.Any(model => { return model.QuestAreaDataModel.AreaStatus != QuestAreaStatus.Clear && model.QuestAreaDataModel.AreaStatus != QuestAreaStatus.Complete; }))
                {
                    continue;
                }

                var orderNo = areaGroupMstModel.CharacterOrderNo;
                // Several group entries can share an order number; only the first is kept, so the
                // result keeps first-seen order with no duplicates.
                if (orderNoList.Contains(orderNo))
                {
                    continue;
                }

                orderNoList.Add(orderNo);
            }

            return orderNoList;
        }

        /// <summary>
        /// Keeps the order numbers whose character has reached the group entry's area number, as
        /// computed by GetNowAreaNoByCharacterUniqueId.
        /// </summary>
        public List<int> GetAreaReleseEffectOrderNoList()
        {
            var orderNoList = new List<int>();
            var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            var listByAreaGroup = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(storedDataModel.LastAreaMstIdForDisplayAreaMenu);

            foreach (var areaGroupMstModel in listByAreaGroup)
            {
                var nowAreaNoByCharacterUniqueId = GetNowAreaNoByCharacterUniqueId(areaGroupMstModel.CharacterUniqueId);
                if (nowAreaNoByCharacterUniqueId < areaGroupMstModel.QuestAreaNo)
                {
                    continue;
                }

                var orderNo = areaGroupMstModel.CharacterOrderNo;
                if (orderNoList.Contains(orderNo))
                {
                    continue;
                }

                orderNoList.Add(orderNo);
            }

            return orderNoList;
        }

        public int GetNextAreaNo()
        {
            // When GetLastAreaNo finds no entry, this gives 1.
            return GetLastAreaNo() + 1;
        }

        public int GetLastAreaNo()
        {
            var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();

            // Looks up the group entry for the last area shown and the last character order the
            // user had, taking the first match.
            var areaGroupMstModel =
                AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(storedDataModel.LastAreaMstIdForDisplayAreaMenu).Where(model => { return model.CharacterOrderNo == storedDataModel.LastCharacterOrderNo; }).FirstOrDefault();

            if (areaGroupMstModel == null)
            {
                return 0;
            }

            return areaGroupMstModel.QuestAreaNo;
        }

        /// <summary>
        /// Returns the furthest current area number among the characters in the last area shown,
        /// never below 1.
        /// </summary>
        public int NewReachedAreaNo()
        {
            var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
            var listByAreaGroup = AriesSingleton<AliceQuestAreaGroupMstModelRepository>.Instance.GetListByQuestAreaMstId(storedDataModel.LastAreaMstIdForDisplayAreaMenu).ToList();

            var newReachedAreaNo = 1;
            foreach (var areaGroupMstModel in listByAreaGroup)
            {
                var nowAreaNoByCharacterUniqueId = GetNowAreaNoByCharacterUniqueId(areaGroupMstModel.CharacterUniqueId);

                // Keeps the running maximum; for example, current areas 2 and 4 give 4.
                newReachedAreaNo = newReachedAreaNo <= nowAreaNoByCharacterUniqueId ? nowAreaNoByCharacterUniqueId : newReachedAreaNo;
            }

            return newReachedAreaNo;
        }

        public bool CanDisplayNewAreaReleasePopup(int newReachedAreaNo)
        {
            // エリアリリースが出ていてさらにリリースされたエリアの該当のエリアを含むエリアが1つならtrue
            var existsAreaModelListByChara = 0;
            var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();

            // Only area models that belong to the last area shown in the menu start the first
            // check.
            Func <QuestAreaModel, bool> predicate = (model) => { return model.QuestAreaDataModel.QuestAreaMstId == storedDataModel.LastAreaMstIdForDisplayAreaMenu; };
            foreach (var questAreaModel in QuestAreaModelList.Where(predicate))
            {
                var nowAreaNoByCharacterUniqueId = GetNowAreaNoByCharacterUniqueId(questAreaModel.AliceQuestAreaGroupMstModel.CharacterUniqueId);
                if (nowAreaNoByCharacterUniqueId < questAreaModel.AliceQuestAreaGroupMstModel.QuestAreaNo)
                {
                    continue;
                }
                
                // The candidates are the area models that this reached area leads to through
                // NextAreaMstId.
                Func<QuestAreaModel, bool> isNextArea = (model) => { return model.QuestAreaDataModel.QuestAreaMstId == questAreaModel.NextAreaMstId; };
                var questAreaModelList = QuestAreaModelList.Where(isNextArea).ToList();
                // Reset for each outer pass, so next areas are counted once per distinct
                // PrevAreaMstId within that pass only.
                var mstIdList = new List<int>();

                foreach (var model in questAreaModelList
                    .Select(model => model))
                {
                    nowAreaNoByCharacterUniqueId = GetNowAreaNoByCharacterUniqueId(model.AliceQuestAreaGroupMstModel.CharacterUniqueId);
                    if (nowAreaNoByCharacterUniqueId < model.AliceQuestAreaGroupMstModel.QuestAreaNo)
                    {
                        continue;
                    }

                    // A next area still Disable counts as not released even if its character has
                    // reached its number.
                    if (model.QuestAreaDataModel.AreaStatus == QuestAreaStatus.Disable)
                    {
                        continue;
                    }
                    
                    if (mstIdList.Contains(model.PrevAreaMstId))
                    {
                        continue;
                    }

                    mstIdList.Add(model.PrevAreaMstId);
                    existsAreaModelListByChara++;
                }

                // 1体しかエリアがないならtrue
                if (existsAreaModelListByChara == 1)
                {
                    return true;
                }
            }

            // 他キャラも含めチェックする

            // 2人以上エリアが見つかってたら表示しない
            existsAreaModelListByChara = 0;
            // Second check: the model for the user's last character order at the newly reached
            // area number; without one, no popup.
            var newReachedAreaModel = QuestAreaModelList.Where(model => { return model.AliceQuestAreaGroupMstModel.CharacterOrderNo == storedDataModel.LastCharacterOrderNo && model.AliceQuestAreaGroupMstModel.QuestAreaNo == newReachedAreaNo; }).FirstOrDefault();

            if (newReachedAreaModel == null)
            {
                return false;
            }

            // Counts every character whose area shares the new area's master id and who has
            // reached that area's number; exactly one allows the popup.
            Func<QuestAreaModel, bool> isNewReachedArea = (model) => { return model.QuestAreaDataModel.QuestAreaMstId == newReachedAreaModel.QuestAreaDataModel.QuestAreaMstId; };
            foreach (var questAreaModel in QuestAreaModelList.Where(isNewReachedArea))
            {
                var nowAreaNoByCharacterUniqueId = GetNowAreaNoByCharacterUniqueId(questAreaModel.AliceQuestAreaGroupMstModel.CharacterUniqueId);
                if (nowAreaNoByCharacterUniqueId < questAreaModel.AliceQuestAreaGroupMstModel.QuestAreaNo)
                {
                    continue;
                }

                existsAreaModelListByChara++;
            }
            
            //　2人以上見つかってたらフラグを落とす
            return existsAreaModelListByChara == 1;
        }

        /// <summary>
        /// Sets the new-release flag on area models, but only when the area release effect is on
        /// and the popup check passes; otherwise nothing is flagged.
        /// </summary>
        public void SetIsNewReleseArea()
        {
            if (!DoAreaReleseEffect)
            {
                return;
            }

            var orderNoList = GetAreaReleseEffectOrderNoList();
            var newReachedAreaNo = NewReachedAreaNo();
            var canDisplayNewAreaReleasePopup = CanDisplayNewAreaReleasePopup(newReachedAreaNo);

            // エリア開放連出しチェック
            // オーダー番号のチェック
            if (!canDisplayNewAreaReleasePopup)
            {
                return;
            }

            // Collects the master ids of areas at the newly reached number whose order number is
            // in the release list, here read from QuestAreaDataModel rather than the group master
            // data.
            var newReachedAreaMstIdList =
                QuestAreaModelList
                .Where(model => { return orderNoList.Contains(model.QuestAreaDataModel.CharacterOrderNo) && model.QuestAreaDataModel.QuestAreaNo == newReachedAreaNo; })
                .Select(model => model.QuestAreaDataModel.QuestAreaMstId).ToList();

            // Flags every model sharing those master ids, including entries whose order number is
            // not in the release list.
            var newReachedAreaModelList = QuestAreaModelList.Where(model => { return newReachedAreaMstIdList.Contains(model.QuestAreaDataModel.QuestAreaMstId); } ).ToList();
            newReachedAreaModelList.ForEach(model => { model.SetIsNewRelese(true); } );
        }

        public bool IsComingSoonLastArea
        {
            get
            {
                // When no model has area number lastAreaNo, the last area counts as coming soon;
                // otherwise one coming-soon model is enough.
                var lastQuestAreaModelList = QuestAreaModelList.Where(model => { return model.QuestAreaDataModel.QuestAreaNo == global::Alice.Config.QuestOutBattleDefine.lastAreaNo; }).ToList();
                if (lastQuestAreaModelList.Count == 0)
                {
                    return true;
                }
                return lastQuestAreaModelList.Any(model => { return model.IsComingSoon; });
            }
        }

        public bool IsComingSoonByOrderNoAndAreaNo(int orderNo, int areaNo)
        {
            var model = GetAreaModelByOrderNoAndAreaNo(orderNo, areaNo);            
            if (model == null)
            {
                // An order and area pair with no model counts as coming soon.
                return true;
            }
            return model.IsComingSoon;
        }

        public bool DoForceAreaReleaseEffect
        {
            get
            {
                if (!enableForceAreaRelease)
                {
                    return false;
                }

                var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
                // Impulse map groups never get the forced release effect.
                if (storedDataModel.QuestMapGroupType == QuestMapGroupType.Impulse)
                {
                    return false;
                }

                var knownAreaDataModelList = AriesSingleton<QuestUserKnownAreaDataModelRepository>.Instance.GetAll();
                var questUserKnownAreaMstIds = knownAreaDataModelList.Select(model => model.questAreaMstId).ToList();
                // True when any area with a positive master id is not yet in the known-area list;
                // ids of 0 or below are ignored, matching the ids that UpdateKnownAreaData writes.
                return QuestAreaModelList.Where(model => { return model.QuestAreaDataModel.QuestAreaMstId > 0; }).Any(model => { return !questUserKnownAreaMstIds.Contains(model.QuestAreaDataModel.QuestAreaMstId); });
            }
        }

        public bool DoneMapReleaseEffect
        {
            get
            {
                var storedDataModel = AriesSingleton<QuestUserStoredDataModelRepository>.Instance.Get();
                // Compares the stored map group that had a new release with the map group
                // currently stored.
                return storedDataModel.NewReleaseMapGroupType == storedDataModel.QuestMapGroupType;
            }
        }

        public void UpdateKnownAreaData()
        {
            // Only positive master ids are written, the same filter that DoForceAreaReleaseEffect
            // and GetLastNormalQuestOrderNo use.
            var newQuestAreaMstIds =
                QuestAreaModelList
                .Where(model => { return model.QuestAreaDataModel.QuestAreaMstId > 0; })
                .Select(model => model.QuestAreaDataModel.QuestAreaMstId).ToList();
            AriesSingleton<QuestUserKnownAreaDataModelRepository>.Instance.InsertOrReplace(newQuestAreaMstIds);
        }

        public int GetLastNormalQuestOrderNo()
        {
            // With no cleared stage in any area, the menu starts at order 1.
            if (QuestAreaModelList.All(model => { return !model.QuestAreaDataModel.ExistsClearStage; }))
            {
                return 1;
            }

            // Master ids are sorted highest first, so the loop below finds the highest id not yet
            // known. Example: ids 12, 10, 7 with 10 and 7 known gives 12.
            var lastQuestAreaMstIds =
                QuestAreaModelList
                .Where(model => { return model.QuestAreaDataModel.QuestAreaMstId > 0; })
                .Select(model => model.QuestAreaDataModel.QuestAreaMstId)
                .OrderByDescending(questAreaMstId => questAreaMstId)
                .ToList();

            var knownAreaDataModelList = AriesSingleton<QuestUserKnownAreaDataModelRepository>.Instance.GetAll();
            var knownAreaMstIds = knownAreaDataModelList.Select(model => model.questAreaMstId).ToList();
            var newQuestAreaMstId = 0;
            foreach (var qeustAreaMstId in lastQuestAreaMstIds)
            {
                if (!knownAreaMstIds.Contains(qeustAreaMstId))
                {
                    newQuestAreaMstId = qeustAreaMstId;
                    break;
                }
            }

            // If every id is known, newQuestAreaMstId stays 0, nothing matches and the result is
            // 1; otherwise the lowest order number among models with that id wins, such as 3 out
            // of orders 3 and 5.
            var newQuestAreaModel = QuestAreaModelList.Where(model => { return newQuestAreaMstId > 0 && model.QuestAreaDataModel.QuestAreaMstId == newQuestAreaMstId; }).OrderBy(model => model.AliceQuestAreaGroupMstModel.CharacterOrderNo).FirstOrDefault();
            return newQuestAreaModel == null ? 1 : newQuestAreaModel.AliceQuestAreaGroupMstModel.CharacterOrderNo;
        }

        /// <summary>
        /// Maps an order number to a value from 0 to 1. Example with 10 distinct order numbers: 3
        /// gives 0, 5 gives 0.5, and 7, being above 10 minus 4, gives 1.
        /// </summary>
        public float GetHorizontalValueByOrderNo(int orderNo)
        {
            if (orderNo <= 4)
            {
                return 0.0f;
            }

            // Counts distinct order numbers, not area models, so several areas per character count
            // once.
            var numberOfCharacter = QuestAreaModelList.GroupBy(model => model.AliceQuestAreaGroupMstModel.CharacterOrderNo).Count();
            if (orderNo > numberOfCharacter - 4)
            {
                return 1.0f;
            }

            return (float)orderNo / numberOfCharacter;
        }
    }
}
