/*
 * Keeps one process-wide quest battle socket client. The first client created while no live
 * instance exists becomes the singleton, takes a connection for the given namespace and attaches
 * handlers for four server responses. Each handler unwraps the message, deserializes it, applies
 * any state it carries to QuestBattleDataManager, and then calls its public callback, so
 * subscribers see the updated data. Close clears the connection, after which Instance reads as
 * null, and the next client constructed takes over as the singleton with its own handlers.
 */
namespace Alice.Net.Socket.QuestBattle
{
	using Alice.Data.QuestBattle;
	using Alice.Manager.QuestBattle;
	using Alice.Net.Socket.QuestBattle.Response;
	using Alice.Net.Socket.QuestBattle.Response.ResponseDeserializer;
	using Aries.Common;
	using Aries.Reflector;
	using LitJson;
	using System;
	using System.Linq;
	using UnityEngine;
using RenvaNix.Core.Extension;
using RenvaNix.Util;

	public class QuestBattleSocketClient
	{
		private static QuestBattleSocketClient instance;
		public static QuestBattleSocketClient Instance
		{
			get
			{
                // Instance reads as null both before any client exists and after Close clears
                // Connection, so callers must null-check it.
                if( instance == null || instance.Connection == null )
                {
                    return null;
                }

				return instance;
			}
			private set
			{
				instance = value;
			}
		}

		/// <summary>
		/// コネクション.
		/// </summary>
		public ReflectorConnection Connection { get; private set; }
		/// <summary>
		/// 接続中かどうかを返す.
		/// </summary>
		public bool IsOpen
		{
			// False when there is no connection, as after Close.
			get { return Connection != null && Connection.IsOpen();}
		}

		/// <summary>
		/// クエスト強制終了.
		/// </summary>
		public bool isQuestForceEnded { get; private set; }

		private bool isStopDisconnectCor = false;
		//==========================================================================================
		public QuestBattleSocketClient(string nameSpace, Action transitionAction)
		{
			// If a live instance already exists, it is kept and this new object gets no Connection
			// or handlers of its own. Otherwise this object becomes the singleton.
			if (Instance != null)
			{
				if (Instance.Connection == null)
				{
					Instance.Connection = ReflectorConnector.Instance.GetConnection(nameSpace);
				}
			}
			else
			{
				Instance = this;
				Connection = ReflectorConnector.Instance.GetConnection(nameSpace);
				// InitCallback attaches to Connection, so it has to run after Connection is
				// assigned.
				InitCallback();
			}
		}
		//==========================================================================================
		/// <summary>
		/// システムスケジュール情報の受信.
		/// </summary>
		public System.Action<QuestBattleSystemScheduleInfoRes> OnSystemScheduleInfo { internal get; set; }
		/// <summary>
		/// ユーザーの動きの受信.
		/// </summary>
		public System.Action<QuestBattleUserActRes> OnUserAct { internal get; set; }
		/// <summary>
		/// ユーザーのリタイアの受信.
		/// </summary>
		public System.Action<QuestBattleUserRetireRes> OnUserRetire { internal get; set; }
		/// <summary>
		/// クエストの続行.
		/// </summary>
		public System.Action<QuestBattleQuestContinueRes> OnQuestContinue { internal get; set; }
		//==========================================================================================
		public struct CallbackEntry<F, S>
		{
			public F response;
			public S callback;

			public CallbackEntry(F response, S callback)
			{
				this.response = response;
				this.callback = callback;
			}
		}
		private void InitCallback()
		{
			// Each entry pairs an event name from ToServerResponse ("response:" plus the
			// snake-cased enum name) with the private handler that parses that message.
			var callbackList = new[]
			{
				new CallbackEntry<string, Action<string>>(QuestBattleSocketServerResponse.QuestSystemScheduleInfo.ToServerResponse(), (szResponse) => { OnQuestSystemScheduleInfo(szResponse); } ),
				new CallbackEntry<string, Action<string>>(QuestBattleSocketServerResponse.QuestUserAct.ToServerResponse(), (szResponse) => { OnQuestUserAct(szResponse); } ),
				new CallbackEntry<string, Action<string>>(QuestBattleSocketServerResponse.QuestUserRetire.ToServerResponse(), (szResponse) => { OnQuestUserRetire(szResponse); } ),
				new CallbackEntry<string, Action<string>>(QuestBattleSocketServerResponse.QuestContinue.ToServerResponse(), (szResponse) => { OnQuestQuestContinue(szResponse); } ),
			};

			callbackList.ForEach((item) =>
			{
				string response = item.response;

				// Attach is called once per entry, binding the event name to its handler on this
				// client's Connection.
				Connection.Attach(response, item.callback);
			});
		}
		//==========================================================================================
		/// <summary>
		/// システムスケジュール情報の受信.
		/// </summary>
		/// <param name="szResponse">json化する前のレスポンス文字列.</param>
		private void OnQuestSystemScheduleInfo(string szResponse)
		{
			string fromUuid;
			// ResponseToString returns the payload with its surrounding quotes trimmed, and the
			// deserializer turns that text into the schedule info.
			string response = QuestBattleSocketClient.ResponseToString(szResponse, out fromUuid);

			// デシリアライザから初期データのクラスを作成する.
			var factory = DeserializerFactory.Instance;
			var deserializer = factory.getQuestBattleSystemScheduleInfoResDeserializer();
			var info = deserializer.deserialize(response);

			var dataManager = QuestBattleDataManager.Instance;

            // The history ID is stored first, and all five section updates finish before
            // OnSystemScheduleInfo fires, so the callback sees the manager fully refreshed.
            dataManager.questHistoryId = info.questSituationHistory.questHistoryId;

            // 状態に差がある場合は更新を行う.
            UpdateQuestData(info.questSituationHistory.questData);
			UpdateGeneralData(info.questSituationHistory.general);
			UpdateGuildMember(info.questSituationHistory.member);
			UpdateGuild(info.questSituationHistory.guild);
			UpdateArt(info.questSituationHistory.art);

			// 初期設定の完了を通知.
			if (OnSystemScheduleInfo != null)
				OnSystemScheduleInfo(info);
		}

		/// <summary>
		/// クエスト情報の更新.
		/// </summary>
		/// <param name="situation"></param>
		private void UpdateQuestData(QuestBattleSituationQuestData situation)
		{
			QuestBattleDataManager.Instance.QuestBattle.LoadSituation(situation);
		}

		/// <summary>
		/// ユーザー情報の更新.
		/// </summary>
		/// <param name="situation"></param>
		private void UpdateGeneralData(QuestBattleSituationGeneralData situation)
		{
			QuestBattleDataManager.Instance.QuestBattleGeneral.LoadSituation(situation);
		}

		/// <summary>
		/// ギルドメンバー情報の更新.
		/// </summary>
		/// <param name="situationMemberList"></param>
		private void UpdateGuildMember(QuestBattleSituationGuildMemberData[] situationMemberList)
		{
			// Only members already held by the manager are updated. Situation entries for users
			// with no record are ignored, and a record with no matching entry keeps its old state
			// after a log line.
			var dataList = QuestBattleDataManager.Instance.QuestBattleGuildMember;
			foreach (QuestBattleMemberRecord member in dataList)
			{
				QuestBattleSituationGuildMemberData situationGuildMember = situationMemberList.
					Where( ( m ) => m.userId == member.userId ).
					FirstOrDefault();

				if(situationGuildMember == null)
				{
					Debug.Log("situation guildmember data was wrong");
					continue;
				}

				member.LoadSituation(situationGuildMember);
			}
		}

		/// <summary>
		/// ギルド情報の更新.
		/// </summary>
		/// <param name="situationGuildList"></param>
		private void UpdateGuild(QuestBattleSituationGuildData[] situationGuildList)
		{
			var dataList = QuestBattleDataManager.Instance.QuestBattleGuild;
			// Guild records are matched to situation entries by guildDataId, and the first match
			// wins.
			foreach (QuestBattleGuildRecord guild in dataList)
			{
				QuestBattleSituationGuildData situationGuild = situationGuildList.
					Where( (g) => g.guildDataId == guild.guildDataId ).
					FirstOrDefault();

				if (situationGuild == null)
				{
					Debug.LogWarning ("situation guild data was wrong");
				}

				guild.LoadSituation(situationGuild);
			}
		}

		/// <summary>
		/// 必殺技情報の更新.
		/// </summary>
		/// <param name="situationArtList"></param>
		private void UpdateArt(QuestBattleSituationArtData[] situationArtList)
		{
			var dataList = QuestBattleDataManager.Instance.QuestBattleArt;
			foreach (QuestBattleArtRecord art in dataList)
			{
				QuestBattleSituationArtData situationArt;
				{
					var guildDataId = art.guildDataId;
					// Each art record takes the first situation entry with the same guildDataId.
					// Records with no such entry are skipped with a warning.
					situationArt = situationArtList.FirstOrDefault((a) => a.guildDataId == guildDataId);
				}

				if(situationArt == null)
				{
					Debug.LogWarning ("situation art data was wrong");
					continue;
				}

				art.LoadSituation(situationArt);
			}
		}
		//==========================================================================================
		/// <summary>
		/// 行動解決に伴う職種変更情報の反映.
		/// </summary>
		/// <param name="situationMemberList"></param>
		private void UpdateModeChangeMember(QuestBattleModeChangeMemberData[] situationMemberList)
		{
			// Each mode-change entry is wrapped in a temporary record only to carry its values
			// into LoadModeChangeMember on the member with the same userId. Entries for unknown
			// users change nothing.
			foreach (QuestBattleModeChangeMemberData newModeChange in situationMemberList)
			{
				var newMember = new QuestBattleMemberRecord(newModeChange);
				{
					var member = QuestBattleDataManager.Instance.QuestBattleGuildMember.FirstOrDefault((memeber) => memeber.userId == newMember.userId);
					if (member != null)
					{
						member.LoadModeChangeMember(newMember);
					}
				}
			}

		}
		/// <summary>
		/// ユーザーの動きの受信.
		/// </summary>
		/// <param name="szResponse">json化する前のレスポンス文字列.</param>
		private void OnQuestUserAct(string szResponse)
		{
			string fromUuid;
			string response = QuestBattleSocketClient.ResponseToString(szResponse, out fromUuid);

			// デシリアライザから初期データのクラスを作成する.
			var factory = DeserializerFactory.Instance;
			var deserializer = factory.getQuestBattleUserActResDeserializer();
			var info = deserializer.deserialize(response);

			// Mode changes are applied to the member list before OnUserAct fires.
			UpdateModeChangeMember(info.modeChangeMember);
			
			if (OnUserAct != null)
				OnUserAct(info);
		}

		/// <summary>
		/// ユーザーのリタイアの受信.
		/// </summary>
		/// <param name="szResponse">json化する前のレスポンス文字列.</param>
		private void OnQuestUserRetire(string szResponse)
		{
			string fromUuid;
			JsonData json = Aries.Reflector.JsonUtility.ResponseToJson(szResponse, out fromUuid);

			// The parsed JSON is serialized back to text so JsonMapper can map it onto the typed
			// response. This handler changes no manager data and only raises the callback.
			var res = JsonMapper.ToObject<QuestBattleUserRetireRes>(json.ToJson());

			// リタイア者の受信を通知.
			if (OnUserRetire != null) 
				OnUserRetire(res);
		}

		/// <summary>
		/// クエストの続行.
		/// </summary>
		/// <param name="szResponse">json化する前のレスポンス文字列.</param>
		private void OnQuestQuestContinue(string szResponse)
		{
			string fromUuid;
			JsonData json = Aries.Reflector.JsonUtility.ResponseToJson(szResponse, out fromUuid);

			// This follows the same parse-and-remap path as the retire handler, and continue
			// results only reach subscribers.
			var res = JsonMapper.ToObject<QuestBattleQuestContinueRes>(json.ToJson());

			// クエストの続行を通知.
			if (OnQuestContinue != null)
				OnQuestContinue(res);
		}

		//==========================================================================================
		public void Close()
		{
			// Closing is skipped when the connection is already closed, but Connection is cleared
			// either way, which also makes Instance read as null.
			if (this.IsOpen)
			{
				Connection.Close();
			}
			Connection = null;

			var reflectCon = ReflectorConnector.Instance;
			if (reflectCon != null)
			{
				// The process-wide ReflectorConnector is closed as well, not just this client's
				// connection.
				reflectCon.Close();
			}

			isStopDisconnectCor = true;
		}
		//==========================================================================================
		public static string ResponseToString(string szResponse, out string fromUuid)
		{
			var json = JsonMapper.ToObject(szResponse);

			// fromUuid stays empty when the envelope has no from_uuid key.
			fromUuid = string.Empty;
			if (json.Keys.Contains("from_uuid"))
			{
				fromUuid = json["from_uuid"].GetString();
			}

			if (json.Keys.Contains("payload"))
			{
				string response = json["payload"].GetString();
				// All leading and trailing double quotes are trimmed, so a payload of "\"abc\""
				// becomes abc.
				return response.Trim(new char[] { '"' });
			}

			// A message with no payload is logged as an error and yields null.
			Debug.LogError("Could not parse message: " + szResponse);
			return null;
		}

	}
}
