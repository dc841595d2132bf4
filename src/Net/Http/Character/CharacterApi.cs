/*
 * Static API for character data. It fetches the character list, runs a limit-break pre-check and
 * the limit break itself, adds points to a character and updates a story step. Each success
 * handler is built the first time its method runs, kept in a static field, and combined ahead of
 * the caller's callback on every post. A static flag decides whether the list is read from local
 * Rdb rows or requested from the server.
 */
using System;
using System.Collections.Generic;
using Alice.Data.Character;
using Alice.Data.Deck;
using Alice.Model.Common;
using Alice.Net.Http.Common;
using Alice.Net.Http.Item;
using Aries.Common;
using Aries.Http;
using RenvaNix.Core.Local;

namespace Alice.Net.Http.Character
{
	public class CharacterApi
	{
		private const string GetCharacterDataListUrl = "/api/character/get_character_data_list";

		private const string PreCharacterLimitBreakUrl = "/api/character/pre_character_limit_break";

		private const string CharacterLimitBreakUrl = "/api/character/character_limit_break";

		private const string AddCharacterPointUrl = "/api/character/add_character_point";

		private const string UpdateCharacterStoryStepUrl = "/api/character/update_character_story_step";

		/// <summary>
		/// When true, GetCharacterDataList answers from local Rdb rows without posting; being
		/// static, it is shared by every caller.
		/// </summary>
		private static bool characterDataListCacheFlag;

		/// <summary>
		/// These handlers are created once on first use and reused; each only updates local data,
		/// so one instance serves every request.
		/// </summary>
		private static Action<GetCharacterDataListRes> getCharacterDataListOnSuccess;

		private static Action<PreCharacterLimitBreakRes> preCharacterLimitBreakOnSuccess;

		private static Action<CharacterLimitBreakRes> characterLimitBreakOnSuccess;

		private static Action<AddCharacterPointRes> addCharacterPointOnSuccess;

		private static Action<UpdateCharacterStoryStepRes> updateCharacterStoryStepOnSuccess;

		/// <summary>
		/// Clears only the flag. Rows stay in Rdb, but the next GetCharacterDataList goes to the
		/// server.
		/// </summary>
		public static void OnResetCache()
		{
			characterDataListCacheFlag = false;
		}

		/// <summary>
		/// Drops the rows and the flag together, so the next list request always posts.
		/// </summary>
		public static void ClearCharacterCache()
		{
			AriesSingleton<Rdb>.Instance.DeleteAll<CharacterDataRecord>();
			characterDataListCacheFlag = false;
		}

		/// <summary>
		/// Replaces rather than merges: every character row is deleted before the new array is
		/// registered, so characters absent from records disappear.
		/// </summary>
		public static void CacheCharacterDataList(CharacterDataRecord[] records)
		{
			AriesSingleton<Rdb>.Instance.DeleteAll<CharacterDataRecord>();
			AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(records);
		}

		public static void UpdateCharacterDataListCache(CharacterDataRecord[] records)
		{
		}

		public static void GetCharacterDataList(Action<GetCharacterDataListRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			// Cached path: builds a response from local rows and calls callback before this method
			// returns; onError is never used on this path.
			if (characterDataListCacheFlag)
			{
				GetCharacterDataListRes getCharacterDataListRes = new GetCharacterDataListRes();
				getCharacterDataListRes.characterDataList = AriesSingleton<Rdb>.Instance.GetDataSync<CharacterDataRecord>().ToArray();
				if (callback != null)
				{
					callback(getCharacterDataListRes);
				}
			}
			else
			{
				if (getCharacterDataListOnSuccess == null)
				{
					getCharacterDataListOnSuccess = delegate(GetCharacterDataListRes res)
					{
						CacheCharacterDataList(res.characterDataList);
					};
				}
				Action<GetCharacterDataListRes> action = getCharacterDataListOnSuccess;
				// This Post overload takes no request object. The handler replaces the cached rows
				// before the caller's callback sees the response.
				AppMsgPackDataApi.Post<GetCharacterDataListRes>("/api/character/get_character_data_list", action + callback, onError);
			}
		}

		public static void PreCharacterLimitBreak(int characterMstId, Action<PreCharacterLimitBreakRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			if (preCharacterLimitBreakOnSuccess == null)
			{
				// Empty handler, so the pre-check response never touches local data.
				preCharacterLimitBreakOnSuccess = delegate
				{
				};
			}
			Action<PreCharacterLimitBreakRes> action = preCharacterLimitBreakOnSuccess;
			CharacterCommonReq characterCommonReq;
			// Both variables name the same new object, so the id set through the second one is on
			// the request that gets posted.
			CharacterCommonReq characterCommonReq2 = (characterCommonReq = new CharacterCommonReq());
			characterCommonReq2.characterMstId = characterMstId;
			AppMsgPackDataApi.Post<CharacterCommonReq, PreCharacterLimitBreakRes>("/api/character/pre_character_limit_break", characterCommonReq, action + callback, onError);
		}

		public static void CharacterLimitBreak(int characterMstId, Action<CharacterLimitBreakRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			if (characterLimitBreakOnSuccess == null)
			{
				// Registers user data, applies the returned item list, then stores the one
				// character record nested in characterData; no other character rows are deleted.
				characterLimitBreakOnSuccess = delegate(CharacterLimitBreakRes res)
				{
					AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
					ItemApi.UpdateItem(res.itemDataList);
					AriesSingleton<Rdb>.Instance.LocalInsertData<CharacterDataRecord>(res.characterData.characterData);
				};
			}
			Action<CharacterLimitBreakRes> action = characterLimitBreakOnSuccess;
			CharacterCommonReq characterCommonReq;
			CharacterCommonReq characterCommonReq2 = (characterCommonReq = new CharacterCommonReq());
			characterCommonReq2.characterMstId = characterMstId;
			AppMsgPackDataApi.Post<CharacterCommonReq, CharacterLimitBreakRes>("/api/character/character_limit_break", characterCommonReq, action + callback, onError);
		}

		public static void AddCharacterPoint(int characterMstId, int addPoint, Action<AddCharacterPointRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			if (addCharacterPointOnSuccess == null)
			{
				// Same as limit break for the user and character rows, but also deletes every
				// cached deck row and applies no items.
				addCharacterPointOnSuccess = delegate(AddCharacterPointRes res)
				{
					AriesSingleton<Rdb>.Instance.RegistrationDataAtLocalDB(res.userData);
					AriesSingleton<Rdb>.Instance.LocalInsertData<CharacterDataRecord>(res.characterData.characterData);
					AriesSingleton<Rdb>.Instance.DeleteAll<DeckDataRecord>();
				};
			}
			Action<AddCharacterPointRes> action = addCharacterPointOnSuccess;
			AddCharacterPointReq addCharacterPointReq;
			AddCharacterPointReq addCharacterPointReq2 = (addCharacterPointReq = new AddCharacterPointReq());
			addCharacterPointReq2.characterMstId = characterMstId;
			addCharacterPointReq2.addPoint = addPoint;
			AppMsgPackDataApi.Post<AddCharacterPointReq, AddCharacterPointRes>("/api/character/add_character_point", addCharacterPointReq, action + callback, onError);
		}

		public static void UpdateCharacterStoryStep(int characterMstId, int step, Action<UpdateCharacterStoryStepRes> callback = null, Action<IEnumerable<TelvonexResError>> onError = null)
		{
			if (updateCharacterStoryStepOnSuccess == null)
			{
				// Stores only the returned character record; the step argument is never written
				// locally.
				updateCharacterStoryStepOnSuccess = delegate(UpdateCharacterStoryStepRes res)
				{
					AriesSingleton<Rdb>.Instance.LocalInsertData<CharacterDataRecord>(res.characterData.characterData);
				};
			}
			Action<UpdateCharacterStoryStepRes> action = updateCharacterStoryStepOnSuccess;
			UpdateCharacterStoryStepReq updateCharacterStoryStepReq;
			// Same aliasing as above: setting fields through either variable fills the posted
			// request.
			UpdateCharacterStoryStepReq updateCharacterStoryStepReq2 = (updateCharacterStoryStepReq = new UpdateCharacterStoryStepReq());
			updateCharacterStoryStepReq2.characterMstId = characterMstId;
			updateCharacterStoryStepReq2.step = step;
			AppMsgPackDataApi.Post<UpdateCharacterStoryStepReq, UpdateCharacterStoryStepRes>("/api/character/update_character_story_step", updateCharacterStoryStepReq, action + callback, onError);
		}
	}
}
