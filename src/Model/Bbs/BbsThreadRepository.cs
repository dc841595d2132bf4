/*
 * Maps locally stored board thread records to thread models through BbsThreadFactory, and writes
 * model changes back. Each lookup filters BbsThreadDataRecord rows with GetDataSync on the Rdb
 * singleton. Lookups by ID and by title build models with Create, category and favorite lookups
 * use CreateBasic, and the Count methods only count matching rows. Save only updates a thread
 * whose record already exists.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Aries.Common;
using Alice.Data.Bbs;
using RenvaNix.Core.Local;

namespace Alice.Model.Bbs
{
    /// <summary>
    /// 攻略掲示板・スレッドのモデルのリポジトリ
    /// </summary>
    public class BbsThreadRepository : AriesSingleton<BbsThreadRepository>
    {
        // DB上のIDで取得
        public BbsThreadModel GetByBbsThreadDataId(int threadId)
        {
            // FirstOrDefault yields null when no thread has this ID; in that case null is
            // returned without calling Create.
            var record = AriesSingleton<Rdb>.Instance.GetDataSync<BbsThreadDataRecord>(thread => thread.bbsThreadDataId == threadId).FirstOrDefault();
            if (record == null)
            {
                return null;
            }
            var result = AriesSingleton<BbsThreadFactory>.Instance.Create(record);
            return result;
        }
        
        // カテゴリで検索
        public IEnumerable<BbsThreadModel> FindByCategory(int category)
        {
            // Select is deferred, so CreateBasic runs for each record only when the caller
            // enumerates the result, and again on every later enumeration.
            var results = AriesSingleton<Rdb>.Instance
                .GetDataSync<BbsThreadDataRecord>(record => record.category == category)
                .Select(record => AriesSingleton<BbsThreadFactory>.Instance.CreateBasic(record));
            return results;
        }

        // カテゴリで検索したものの数
        public int CountByCategory(int category)
        {
            // Counts the same rows that FindByCategory returns, without building any models.
            var results = AriesSingleton<Rdb>.Instance.GetDataSync<BbsThreadDataRecord>(record => record.category == category).Count();
            return results;
        }

        public int CountByTitle(string title)
        {
            // Uses the same prefix rule as FindByTitle: for "Boss", threads titled "Boss" and
            // "Boss rush" are both counted.
            int count = AriesSingleton<Rdb>.Instance.GetDataSync<BbsThreadDataRecord>(record => record.title.StartsWith(title)).Count();
            return count;
        }
        
        // タイトルで検索.前方一致
        public IEnumerable<BbsThreadModel> FindByTitle(string title)
        {
            // Unlike the category and favorite searches, this builds each model with Create, as
            // GetByBbsThreadDataId does.
            var results = AriesSingleton<Rdb>.Instance
                .GetDataSync<BbsThreadDataRecord>(record => record.title.StartsWith(title))
                .Select(record => AriesSingleton<BbsThreadFactory>.Instance.Create(record));
            return results;
        }

        // isFavoriteで検索.返信数などは別途取得
        public IEnumerable<BbsThreadModel> FindByFavorite()
        {
            var results = AriesSingleton<Rdb>.Instance
                .GetDataSync<BbsThreadDataRecord>(record => record.isFavorite == true)
                .Select((record) => AriesSingleton<BbsThreadFactory>.Instance.CreateBasic(record));
            return results;
        }

        public int CountByFavorite() {
            // Counts the rows that FindByFavorite would turn into models.
            return (AriesSingleton<Rdb>.Instance.GetDataSync<BbsThreadDataRecord>(record=>record.isFavorite==true)).Count();
        }

        // 保存
        public void Save(BbsThreadModel model)
        {
            var record = AriesSingleton<Rdb>.Instance.GetDataSync<BbsThreadDataRecord>(r => r.bbsThreadDataId == model.Id).FirstOrDefault();
            // A model whose Id has no stored record is dropped without an error, so Save cannot
            // add a new thread.
            if (record == null)
            {
                return;
            }

            record.description = model.Description;
            record.icon = model.IconId;
            record.isFavorite = model.IsFavorite;
            // The record keeps the report state as an int: true becomes 1 and false becomes 0.
            record.reportFlag = model.IsReport ? 1 : 0;
            record.replyCount = model.ReplyCount;
            record.title = model.Title;
            record.updatedTime = model.UpdatedTime;
            // Writes back the record read above after its fields are overwritten from the model;
            // fields not copied keep the values that were read.
            AriesSingleton<Rdb>.Instance.LocalInsertData<BbsThreadDataRecord>(record);
        }
        
    }
}
