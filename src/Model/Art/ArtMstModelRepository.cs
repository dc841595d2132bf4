/*
 * Loads ArtMstRecord rows from the local Rdb store synchronously and turns them into ArtMstModel
 * objects through the ArtMstModelFactory singleton. Each lookup fetches the whole table and
 * searches it in memory.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.Mst;
using UnityEngine;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Art
{
    public class ArtMstModelRepository : Aries.Common.AriesSingleton<ArtMstModelRepository>
    {
        public List<ArtMstModel> GetAll()
        {
            List<ArtMstRecord> records = AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>(null);

            return records.Select(x => AriesSingleton<ArtMstModelFactory>.Instance.Create(x)).ToList();
        }

        public ArtMstModel GetByArtId(int artMstId)
        {
            // Find returns the first match, or null when no record has that id. The factory wraps
            // null as well, so the result is never null and callers must test isMstExist instead.
            ArtMstRecord artMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<ArtMstRecord>(null).Find(record => record.artMstId == artMstId);
            return AriesSingleton<ArtMstModelFactory>.Instance.Create(artMstRecord);
        }

        public void DebugDeleteArtbMstRecord()
        {
            // Removes every ArtMstRecord from the local store. Afterwards GetAll returns an empty
            // list and GetByArtId returns models with no record.
            AriesSingleton<Rdb>.Instance.DeleteAll<ArtMstRecord>();
        }

        /// <summary>
        /// マスタの神タイプを取得する
        /// </summary>
        /// <returns>神タイプ</returns>
        /// <param name="artMstId">アートID</param>
        public int GetGodTypeByArtId(int artMstId)
        {
            ArtMstModel artMstModel = GetByArtId(artMstId);
            if (artMstModel == null || !artMstModel.isMstExist)
            {
                return 0;
            }

            int parsedInt;
            // Example: a ResourceName of "3" returns 3. "abc" or null logs a warning and returns
            // 0, the same value a missing record gives.
            if (int.TryParse(artMstModel.ResourceName, out parsedInt))
            {
                return parsedInt;
            }

            Debug.LogWarning( "<color=red>TryParseError ArtMstModelRepository ResourceName : " + artMstModel.ResourceName + "</color>");

            return 0;

        }
    }
}
