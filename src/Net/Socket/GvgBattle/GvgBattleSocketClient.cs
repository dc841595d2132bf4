/*
 * Owns the guild battle socket connection: Open fetches a connection for a namespace and attaches
 * three server-response handlers, and Close detaches them and shuts the connection down. The first
 * constructed instance is kept in the static Instance. Each handler unwraps the message,
 * deserialises it, writes the result into singleton models or the data manager, and then invokes
 * the matching public callback. The schedule-info handler refreshes arts, counter flag, siege,
 * ultimate art, battle, general, member and guild state in one pass. ResponseToString is the
 * shared helper that pulls the payload text out of a raw message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alice.Config;
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;
using Aries.Common;
using Aries.Reflector;
using LitJson;
using UnityEngine;
using RenvaNix.Util;
using RenvaNix.Core.Common;

namespace Alice.Net.Socket.GvgBattle
{
	public class GvgBattleSocketClient
	{
		public System.Action<Response.GvgBattleSystemScheduleInfoRes> OnSystemScheduleInfo { internal get; set; }
		public System.Action<Response.GvgBattleUserActRes> OnUserAct { internal get; set; }
        public System.Action<Response.GvgBattleExitRoomMeRes> OnExitRoom { internal get; set; }

		public ReflectorConnection Connection {
			get;
			private set;
		}

		public bool IsOpen {
			// True only while a connection is held and that connection reports itself open.
			get { return Connection != null && Connection.IsOpen(); }
		}

		private static GvgBattleSocketClient instance;

		public static GvgBattleSocketClient Instance {
			get { return instance; }
			private set { instance = value; }
		}

		public GvgBattleSocketClient()
		{
			// Later constructions leave Instance pointing at the first object.
			if (Instance != null) return;

			Instance = this;
		}

		/// <summary>
		/// Event name and handler pairs attached in InitCallback, kept so that RemoveCallback
		/// detaches the same set.
		/// </summary>
		private List<EventCallback> customCallbackList;

		private void InitCallback ()
		{
			customCallbackList = new List<EventCallback> ();
			customCallbackList.Add (new EventCallback () {
				response = 			GvgBattleSocketServerResponse.GvgSystemScheduleInfo.ToServerResponse (),
				callback = 			OnGvgSystemScheduleInfo
			});
			customCallbackList.Add (new EventCallback () {
				response = 			GvgBattleSocketServerResponse.GvgUserAct.ToServerResponse (),
				callback = 			OnGvgUserAct
			});
			customCallbackList.Add (new EventCallback () {
				response = 			GvgBattleSocketServerResponse.GvgExitRoom.ToServerResponse (),
				callback = 			OnGvgExitRoom
			});

			// Requires Connection to be set, which Open does just before calling this.
			customCallbackList.ForEach (item => {Connection.Attach (item.response, item.callback);});
		}

		public void RemoveCallback ()
		{
			// Nothing was attached if no connection was opened, so there is nothing to detach.
			if (Connection == null)
				return;
			customCallbackList.ForEach (item => {Connection.Detach (item.response, item.callback);});
			customCallbackList.Clear ();
		}

		private bool isStopDisconnectCor = false;

		private void OnGvgSystemScheduleInfo(string szResponse)
		{
			string fromUuid;
            // The payload text goes to a deserializer from the factory rather than to LitJson.
            var responseString = ResponseToString(szResponse, out fromUuid);
			
			var factory = Response.ResponseDeserializer.DeserializerFactory.Instance;
			var deserializer = factory.getGvgBattleSystemScheduleInfoResDeserializer();
			var res = deserializer.deserialize( responseString );

            // Each art already held by the data manager is reloaded from the situation entry with
            // the same guild data id, or with null when none matches.
            foreach (var art in AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleArt)
            {
                int guildDataId = art.guildDataId;
                var artRef = res.gvgSituationHistory.art.FirstOrDefault(a => a.guildDataId == guildDataId);
                art.Load(artRef);
            }
			AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleCounterFlag = res.gvgSituationHistory.counterFlag;
            AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleSiege = res.gvgSituationHistory.siege;
            AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleUltimateArt = res.gvgSituationHistory.ultimateArt;

            // State is written before the callback below, so listeners read the refreshed data.
            UpdateGvg(res.gvgSituationHistory.gvgData);
            UpdateGeneral(res.gvgSituationHistory.general);
            UpdateGuildMember(res.gvgSituationHistory.member);
            UpdateGuild(res.gvgSituationHistory.guild);

			if (OnSystemScheduleInfo != null) {
				OnSystemScheduleInfo (res);
			}
		}

        private void UpdateGvg(GvgBattleSituationGvgData situationGvgData)
        {
            AriesSingleton<GvgBattleDataManager>.Instance.gvgBattle.LoadSituation(situationGvgData);
        }

        private void UpdateGeneral(GvgBattleSituationGeneralData situationGeneralData)
        {
            AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGeneral.LoadSituation(situationGeneralData);
        }

        private void UpdateGuildMember(GvgBattleSituationGuildMemberData[] situationMemberList)
        {
            foreach (var member in AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuildMember)
            {
                // A member absent from the situation data logs a warning, and LoadSituation then
                // receives null.
                var situationMember = situationMemberList.Where(m => m.userId == member.userId).FirstOrDefault();
                if (situationMember == null)
                {
                    UnityEngine.Debug.LogWarning("situation guildmember data was wrong");
                }

                member.LoadSituation(situationMember);
            }
        }

        private void UpdateGuild(GvgBattleSituationGuildData[] situationGuildList)
        {
            foreach (var guild in AriesSingleton<GvgBattleDataManager>.Instance.gvgBattleGuild)
            {
                // Guilds are matched by guild data id, with the same warning-then-load behaviour
                // as members.
                var situationGuild = situationGuildList.Where(g => g.guildDataId == guild.guildDataId).FirstOrDefault();
                if (situationGuild == null)
                {
                    UnityEngine.Debug.LogWarning("situation guild data was wrong");
                }

                guild.LoadSituation(situationGuild);
            }
        }

        private void OnGvgUserAct(string szResponse)
        {
            string fromUuid;
            var responseString = ResponseToString(szResponse, out fromUuid);

            var factory = Response.ResponseDeserializer.DeserializerFactory.Instance;
            var deserializer = factory.getGvgBattleUserActResDeserializer();
            var res = deserializer.deserialize(responseString);

            if (OnUserAct != null)
            {
                OnUserAct(res);
            }
        }

        private void OnGvgExitRoom(string szResponse)
        {
            string fromUuid;
            // The JSON from ResponseToJson is serialised back to text and mapped into the exit
            // response.
            var json = Aries.Reflector.JsonUtility.ResponseToJson(szResponse, out fromUuid);
            var res = LitJson.JsonMapper.ToObject<Response.GvgBattleExitRoomMeRes>(json.ToJson());
            
            var member = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindByUserId(res.userId);
            // Marks the leaving member as out of the room before the callback runs.
            member.ExitRoom();

            if (OnExitRoom != null)
            {
                OnExitRoom(res);
            }
        }
		
		public void Open( string nameSpace, System.Action transitionAction )
		{
			// A second Open while connected does nothing, so callbacks are never attached twice.
			if (Connection != null) {
				return;
			}
            
			Connection = SingletonMonoBehaviour<ReflectorConnector>.Instance.GetConnection( nameSpace );
			InitCallback ();
		}

		public void Close( )
		{
			if (Connection == null)
				return;
			// Handlers are detached before Connection is cleared, because RemoveCallback needs the
			// connection; afterwards Open can run again.
			RemoveCallback ();
			Connection.Close ();
			Connection = null;
			// Also closes the shared connector singleton, not just this connection.
			SingletonMonoBehaviour<ReflectorConnector>.Instance.Close();
			isStopDisconnectCor = true;
		}
		
		public struct EventCallback
		{
			public string response;
			public System.Action<string> callback;
		}

		/// <summary>
		/// Parses the raw message, reports from_uuid through the out parameter (empty when absent)
		/// and returns the payload as text.
		/// </summary>
		public static string ResponseToString( string szResponse, out string fromUuid )
		{
			var json = JsonMapper.ToObject( szResponse );
			fromUuid = string.Empty;
            if (json.Keys.Contains("from_uuid"))
            {
                fromUuid = json["from_uuid"].GetString();
            }

            if (json.Keys.Contains("payload"))
            {
                var payload = json["payload"];
                // Trim strips every leading and trailing quote character, e.g. "\"abc\"" becomes
                // abc.
                string data = payload.GetString().Trim(new char[] { '"' }); // String で返ってくるので、両端の \" を取り除く
                return data;
            }
            else
            {
                // Without a payload the message is logged as an error and null is returned.
                Debug.LogError("Could not parse message: " + szResponse);
            }

			return null;
		}
	}
}
