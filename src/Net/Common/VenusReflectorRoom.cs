/*
 * A reflector room whose join and leave requests go to API URLs built from a namespace segment, an
 * action name and the room id as a query parameter. Join also marks the room as not joined before
 * the request.
 */
using Aries.Reflector;
using System;
using UnityEngine;

namespace Alice.Net.Common
{
	/// <summary>
	/// reflector用ルーム情報
	/// </summary>
	public class VenusReflectorRoom : ReflectorRoom
	{
		private string Namespae = string.Empty;

		public VenusReflectorRoom(string ns, string id, ReflectorConnection con) : base(id, con)
		{
			Namespae = ns;
		}

		public override void Join()
		{
			Debug.LogWarning("##VenusReflectorRoom_Join()");

			// Cleared before every join request, so a rejoin starts from the not-joined state.
			HasJoinedRoom = false;

			// For example, namespace "ns" and room id "r1" give the path
			// "/json/ns/join_room?room_id=r1" before GetApiUrlForReflector turns it into a full
			// URL.
			var url = Config.AppUrl.GetApiUrlForReflector("/json/" + Namespae + "/join_room?room_id=" + RoomId);
			Connection.JoinRoom(RoomId, url);

			Debug.LogWarning("##VenusReflectorRoom_Join() room_id:" + RoomId + " url:" + url);
		}

		public override void Leave(Action ackCallback)
		{
			Debug.LogWarning("##VenusReflectorRoom_Leave()");

			// Built the same way as the join URL but with the leave_room action; ackCallback is
			// passed on to the connection unchanged.
			var url = Config.AppUrl.GetApiUrlForReflector("/json/" + Namespae + "/leave_room?room_id=" + RoomId);
			Connection.LeaveRoom(RoomId, url, ackCallback);

			Debug.LogWarning("##VenusReflectorRoom_Leave() room_id:" + RoomId + " url:" + url);
		}
	}
}
