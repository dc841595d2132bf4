/*
 * Reads HelpMstRecord rows from the local Rdb store and turns them into HelpMstModel objects
 * through HelpMstModelFactory. GetAll returns every row, deleted ones included. The other queries
 * keep only rows whose isDeleted is false, and choose main or sub category rows by categoryType
 * and mainCategoryId. Nothing is fetched from the server and no order is applied, so rows come
 * back in the store's order.
 */
using Alice.Data.Mst;
using Aries.Common;
using System.Collections.Generic;
using System.Linq;
using RenvaNix.Core.Local;

namespace Alice.Model.Help
{
    /// <summary>
    /// ヘルプマスタモデルのリポジトリ
    /// </summary>
    public class HelpMstModelRepository : AriesSingleton<HelpMstModelRepository>
    {
        #region Public Method

        /// <summary>
        /// 取得対象のすべてのヘルプ情報を取得する
        /// </summary>
        /// <returns></returns>
        public List<HelpMstModel> GetAll()
        {
            // No filter is applied here, so records flagged as deleted are included.
            var helpRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<HelpMstRecord>();
            var modelList = helpRecordList.Select(
                    helpRecord =>
                    {
                        return AriesSingleton<HelpMstModelFactory>.Instance.Create(helpRecord);
                    }).ToList();

            return modelList;
        }

        /// <summary>
        /// カテゴリ種類がメインカテゴリ（＝「1」）のかつ、削除フラグが立っていないものを取得する
        /// </summary>
        /// <returns></returns>
        public List<HelpMstModel> GetAllMainCategories()
        {
            // Every row is loaded and then filtered in memory, so the cost grows with the full
            // table size.
            var helpRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<HelpMstRecord>().Where(
                record =>
                {
                    return record.categoryType == (int)HelpDefine.HelpCategoryType.MainCategory && !record.isDeleted;
                }).ToList();

            var modelList = helpRecordList.Select(
                    helpRecord =>
                    {
                        return AriesSingleton<HelpMstModelFactory>.Instance.Create(helpRecord);
                    }).ToList();

            return modelList;
        }

        /// <summary>
        /// メインカテゴリIDからメインカテゴリのモデルを作成する
        /// </summary>
        /// <returns></returns>
        public HelpMstModel GetMainCategory(int mainCategoryId)
        {
            // Find returns the first matching row, or the default value when none matches, and
            // that value is wrapped either way.
            var helpRecord = AriesSingleton<Rdb>.Instance.GetDataSync<HelpMstRecord>().Find(
                    record =>
                    {
                        return record.mainCategoryId == mainCategoryId &&
                                record.categoryType == (int)HelpDefine.HelpCategoryType.MainCategory &&
                                    !record.isDeleted;
                    });

            return AriesSingleton<HelpMstModelFactory>.Instance.Create(helpRecord);
        }

        /// <summary>
        /// メインカテゴリIDからそのメインカテゴリのサブカテゴリモデルを作成する
        /// </summary>
        /// <returns></returns>
        public List<HelpMstModel> GetSubCategoriesByMainCategoryId(int mainCategoryId)
        {
            // Example: for mainCategoryId 2 this keeps the subcategory rows with mainCategoryId 2
            // that are not deleted; the main category row itself is left out because its
            // categoryType differs.
            var helpRecordList = AriesSingleton<Rdb>.Instance.GetDataSync<HelpMstRecord>().Where(
                record =>
                {
                    return record.mainCategoryId == mainCategoryId &&
                            record.categoryType == (int)HelpDefine.HelpCategoryType.SubCategory &&
                            !record.isDeleted;
                }).ToList();

            var modelList = helpRecordList.Select(
                    helpRecord =>
                    {
                        return AriesSingleton<HelpMstModelFactory>.Instance.Create(helpRecord);
                    }).ToList();

            return modelList;
        }

        #endregion
    }
}
