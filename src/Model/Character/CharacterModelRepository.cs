/*
 * Serves CharacterModel lists and single models by reading records from the local Rdb store and
 * handing them to CharacterModelFactory. GetCharacterModelList is a coroutine: it starts a server
 * request, waits for either callback, then delivers what GetAll reads. Several lookups keep only
 * master records marked isAvailable. GetListByCharacterUniqueId keeps one model per
 * characterUniqueId, using the uniqueCheck field as scratch state cleared before each run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Aries.Common;
using Alice.Data.Character;
using Alice.Data.Mst;
using RenvaNix.Core.Extension;
using RenvaNix.Core.Local;

using Alice.Net.Http.Character;
using UnityEngine;


namespace Alice.Model.Character {

	public class CharacterModelRepository : AriesSingleton<CharacterModelRepository> {

		//キャラクター一覧を取得するときの、キャラクターのuniqueIdのリスト
		List<int> uniqueCheck = new List<int>();


		//キャラクターリストをサーバーから取得する（戻り値なしで取得。キャラクターリストごとキャッシュし直す）
		public IEnumerator GetCharacterModelList(Action<List<CharacterModel>> callback, Action<IEnumerable<Aries.Http.TelvonexResError>> onError = null)
		{
			// Both the success and the error callback set this flag, so the coroutine resumes
			// after either one; until then WaitUntil keeps it suspended.
			var getCharacterModel = false;

			IEnumerable<CharacterModel> characterModelItr = null;

			//キャラクターリストをAPIから取得して、ローカルデータベースを更新する
			CharacterApi.GetCharacterDataList((res) =>
			{
				getCharacterModel = true;

				// The response object is not read; the list is rebuilt from local records.
				characterModelItr = GetAll();
			}, (errors) =>
			{
				// A failed request hands on the list stored before it.
				if (onError != null) onError(errors);
				getCharacterModel = true;
				characterModelItr = GetAll();
			});

			yield return new WaitUntil(() => getCharacterModel);

			//コールバックを呼ぶ（引数にキャラクターモデルのリスト）
			callback(characterModelItr.ToList());
		}

		/// <summary>
		/// Counts the records once for the warning log, then returns a deferred Select, so each
		/// enumeration of the result builds new models through the factory.
		/// </summary>
		public IEnumerable<CharacterModel> GetAll()
		{
			IEnumerable<CharacterDataRecord> characterDataRecordItr = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>();

			Debug.LogWarning("characterDataRecordItr.Count：" + characterDataRecordItr.Count());

			var modelItr = characterDataRecordItr.Select(x => AriesSingleton<CharacterModelFactory>.Instance.Create(x));

			return modelItr;
		}

		public IEnumerable<CharacterModel> UpdateGetAll(int characterDataId, int level, int maxLevel, int limitBreakCount, int exp)
		{
			IEnumerable<CharacterDataRecord> characterDataRecordItr = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>();

			// Only records whose characterDataId matches get the new values. If none match,
			// nothing changes, yet the whole list is still passed to CacheCharacterDataList after
			// this loop.
			characterDataRecordItr.ForEach(x => {
				if (x.characterDataId == characterDataId) {	
					x.level = level;
					x.maxLevel = maxLevel;
					x.limitBreakCount = limitBreakCount;
					x.exp = exp;
				}
			});
			CharacterApi.CacheCharacterDataList(characterDataRecordItr.ToArray());

			var modelItr = characterDataRecordItr.Select(x => AriesSingleton<CharacterModelFactory>.Instance.Create(x));

			return modelItr;
		}

		//キャラクターのマスタを全部モデルにして取得（最新のステータスは見れないため、図鑑用）
		public List<CharacterModel> GetAllByCharacterMst() {
			// Only master records marked isAvailable become models, each paired with an empty data
			// record by CreateByCharacterMstRecord.
			var characterMstRecordList = AriesSingleton<Rdb>.Instance
				.GetDataSync<CharacterMstRecord>()
				.Where(record => record.isAvailable == true)
				.ToList();
            
            var characterModelList = characterMstRecordList
                .Select(characterMst => AriesSingleton<CharacterModelFactory>.Instance.CreateByCharacterMstRecord(characterMst))
                .ToList();
			return characterModelList;
		}
		public List<CharacterModel> GetListByCharacterUniqueId () {
			//キャラクターのマスタ総数
            var characterMstRecordList = AriesSingleton<Rdb>.Instance
				.GetDataSync<CharacterMstRecord>()
				.Where (record => record.isAvailable == true)
				.ToList ();

			//キャラクターモデル総数（リポジトリがキャラクター一覧を見れないため、実際のリストは呼び出しもとで詰める）
			uniqueCheck.Clear ();
			// Clearing uniqueCheck must come before this ToList, which runs UniqueCheck on each
			// record in list order; the first record per characterUniqueId wins. Example: unique
			// ids 3, 5, 3 give two models, for the first and second records.
			var characterModelList = characterMstRecordList
                .Where (record => UniqueCheck (record.characterUniqueId))
                .Select (record => AriesSingleton<CharacterModelFactory>.Instance.CreateByCharacterMstRecord (record))
				.ToList ();

			return characterModelList;
		}

		//キャラクリストで使用するuniqueIdによる重複チェック（bool型が戻り値なのは、WhereでbreakするよりReturnの方がコストが低いため)
		private bool UniqueCheck (int characterUniqueId) {
			// Scans the ids seen so far. A repeat returns false; a new id is recorded and returns
			// true.
			for (var i = 0; i < uniqueCheck.Count; i++) {
				if (characterUniqueId == uniqueCheck [i]) {
					return false;
				}
			}
			uniqueCheck.Add (characterUniqueId);
			return true;
		}

		public CharacterModel GetByCharacterMstId(int characterMstId)
		{
			//ゲーム中で使用しないものは抜く
			var characterMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterMstRecord>().Find(record => record.isAvailable && record.characterMstId == characterMstId);

			var model = AriesSingleton<CharacterModelFactory>.Instance.CreateByCharacterMstRecord(characterMstRecord);
			return model;
		}

		public CharacterModel GetByCharacterMstId(int userId, int characterMstId, int characterLevel)
		{
			var model = AriesSingleton<CharacterModelFactory>.Instance.CreateByData(userId, characterMstId, characterLevel);
			return model;
		}

		public CharacterModel GetByCharacterDataId(int characterDataId)
		{
			var characterDataRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>();
			// Passes the first record with this characterDataId to the factory, which resolves its
			// master record and abilities.
			var model = AriesSingleton<CharacterModelFactory>.Instance.Create(characterDataRecord.FirstOrDefault(x => x.characterDataId == characterDataId));
			return model;
		}

		public CharacterModel MakeByCharacterMstId(int characterMstId)
		{
			// Uses the same isAvailable filter, but the model carries the maximum-level data
			// record built by MakeByCharacterMstRecord.
			var characterMstRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterMstRecord>().Find(record => record.isAvailable && record.characterMstId == characterMstId);
			var model = AriesSingleton<CharacterModelFactory>.Instance.MakeByCharacterMstRecord(characterMstRecord);
			return model;
		}

		public CharacterModel LoadDataByCharacterMstId(int characterMstId)
		{
			// 作ったキャラのデータ
			var characterDataRecord = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>().FirstOrDefault(record => record.characterMstId == characterMstId);
			// Uses the first owned data record for this master id; the factory then looks up the
			// master record by that record's id.
			var model = AriesSingleton<CharacterModelFactory>.Instance.Create(characterDataRecord);
			return model;
		}
	}
}
