/*
 * Wraps one Socket.IO socket taken from a SocketManager namespace, routes incoming server events
 * to the public callback fields and builds outgoing JSON requests. Open gets the socket and
 * registers the built-in handlers through Attach. Attach keeps one multicast delegate per event
 * name in eventMap and registers a single socket callback per name that invokes it. Incoming
 * payloads are parsed with JsonUtility.ResponseToJson and split into the local user's events and
 * other members' events by comparing a UUID with TelvonexUserInfo.UUID. Outgoing calls build a
 * base request with CreateRequest, add payload and headers, and emit it under an EmitType name;
 * with no socket the emits do nothing.
 */
using System;
using System.Collections.Generic;
using BestHTTP.SocketIO;
using BestHTTP.SocketIO.Events;
using Aries.Http;

namespace Aries.Reflector
{

	public class ReflectorConnection
	{
		// server events
		public const string ListenerEventNameConnect = "connect";
		public const string ListenerEventNameDump = "dump_message";
		public const string ListenerEventNameUnexpectedServerExeption = "cause_error";
		public const string ListenerEventNameServerExeption = "response:cause_app_error";
		
		// room events
		public const string ListenerEventNameJoinRoom = "response:room_join_result";
		public const string ListenerEventNameLeaveRoom = "response:room_leave_result";
		public const string ListenerEventNameMemberDisconnect = "disconnect_member";
		
		// shared storage event
		public const string ListenerEventNameSetSharedStorage = "reflector_response:set_shared_storage_in_room";
		public const string ListenerEventNameOnChange = "reflector_response:on_change_";
		
		//
		// callbacks
		//
		public Action OnConnected = null;
		public Action<string> OnDump = null;
		/// <summary>
		/// Receives the error fields copied from a "response:cause_app_error" message addressed to
		/// the local UUID.
		/// </summary>
		public Action<TelvonexResError> OnLogicalExeption = null;
		public Action<LitJson.JsonData> OnUnexpectedExeption = null;
		
		/// <summary>
		/// Each room event has two callbacks: the plain one fires when the UUID is the local
		/// user's, and the two-argument one gets the other member's UUID plus the parsed JSON.
		/// </summary>
		public Action<LitJson.JsonData> OnJoinRoom = null;
		public Action<string, LitJson.JsonData> OnMemberJoinRoom = null;
		public Action<LitJson.JsonData> OnLeaveRoom = null;
		public Action<string, LitJson.JsonData> OnMemberLeaveRoom = null;
		public Action<LitJson.JsonData> OnDisconnect = null;
		public Action<string, LitJson.JsonData> OnOtherUserDisconnect = null;

		// private
		private Dictionary<string, Action<string>> 	eventMap 	= new Dictionary<string, Action<string>> ();
		
		//
		// public
		//
		public Socket 				Socket 		{ get; private set; }
		public string 				Namespace 	{ get; private set; }
		
		public bool IsOpen ()
		{
			// False both before Open and after Close, because Close sets Socket to null.
			return Socket != null && Socket.IsOpen;
		}
		
		public void Open (string ns, SocketManager manager)
		{
			// Listeners on a previous socket are removed first so it stops calling these handlers,
			// and eventMap is emptied so Attach on the new socket calls Socket.On again.
			if (Socket != null) {
				Socket.Off ();
			}
			eventMap.Clear ();

			Namespace = ns;
			// The socket for this namespace comes from the manager.
			Socket = manager.GetSocket (ns);

			// Must run after Socket is assigned, since Attach returns without registering anything
			// while Socket is null.
			open ();
		}
		
		/// <summary>
		/// Registers the built-in handlers through Attach, so they share eventMap entries with any
		/// handlers a caller attaches to the same event names.
		/// </summary>
		private void open ()
		{
			/**
			* server event
			*/
			
			// [connect]
			Attach(ReflectorConnection.ListenerEventNameConnect, (szResponse)=>{
				if (OnConnected != null) {
					OnConnected ();
				}
			});
			// [dump_message]
			Attach (ReflectorConnection.ListenerEventNameDump, (szResponse)=>{
				if (OnDump != null) {
					OnDump ( szResponse );
				}
			});
			// [cause_error]
			Attach (ReflectorConnection.ListenerEventNameUnexpectedServerExeption, (szResponse)=>{
				string szUUID;
				// ResponseToJson also yields the UUID carried in the response; only errors for the
				// local UUID reach OnUnexpectedExeption.
				LitJson.JsonData json = JsonUtility.ResponseToJson (szResponse, out szUUID);
				if (szUUID == TelvonexUserInfo.UUID) {
					if (OnUnexpectedExeption != null) {
						OnUnexpectedExeption (json);
					}
				}
			});
			// [response:cause_app_error]
			Attach (ReflectorConnection.ListenerEventNameServerExeption, (szResponse)=>{
				// The response is parsed only when a handler is set, so without one the message is
				// dropped unread.
				if (OnLogicalExeption != null) {
					string szUUID;
					LitJson.JsonData json = JsonUtility.ResponseToJson (szResponse, out szUUID);
					if (szUUID == TelvonexUserInfo.UUID && json != null ) {
						TelvonexResError res = new TelvonexResError ();
						if (json.Keys.Contains ("domain")) {
							res.domain = json["domain"].GetString ();
						}
						if (json.Keys.Contains ("code")) {
							// The code is read as a string and parsed; a non-numeric value such as
							// "abc" leaves res.code at 0, while "404" gives 404.
							int.TryParse (json["code"].GetString (), out res.code);
						}
						if (json.Keys.Contains ("reason")) {
							res.reason = json["reason"].GetString ();
						}
						if (json.Keys.Contains ("field")) {
							res.field = json["field"].GetString ();
						}
						OnLogicalExeption (res);
					}
				}
			});
			
			//
			// room event
			//
			
			// [response:room_join_result]
			Attach (ReflectorConnection.ListenerEventNameJoinRoom, (szResponse)=>{
				string szUUID;
				LitJson.JsonData json = JsonUtility.ResponseToJson (szResponse, out szUUID);
				// A result carrying the local UUID is this client's own join; any other UUID is
				// reported as another member joining.
				if (string.Equals (szUUID, TelvonexUserInfo.UUID)) {
					if (OnJoinRoom != null) {
						OnJoinRoom (json);
					}
				}else{
					if (OnMemberJoinRoom != null) {
						OnMemberJoinRoom (szUUID, json);
					}
				}
			});
			// [response:room_leave_result]
			Attach (ReflectorConnection.ListenerEventNameLeaveRoom, (szResponse)=>{
				string szUUID;
				LitJson.JsonData json = JsonUtility.ResponseToJson (szResponse, out szUUID);
				if (string.Equals (szUUID, TelvonexUserInfo.UUID)) {
					if (OnLeaveRoom != null) {
						OnLeaveRoom (json);
					}
				}else{
					if (OnMemberLeaveRoom != null) {
						OnMemberLeaveRoom (szUUID, json);
					}
				}
			});
			// [disconnect_member]
			Attach (ReflectorConnection.ListenerEventNameMemberDisconnect, (szResponse)=>{
				// Here the UUID is read from the "uuid" key of the JSON body instead; when that
				// key is absent, neither disconnect callback fires.
				LitJson.JsonData json = JsonUtility.ResponseToJson (szResponse);
				if (json.Keys.Contains ("uuid")) {
					string szUUID = json["uuid"].GetString ();
					if (string.Equals (szUUID, TelvonexUserInfo.UUID)) {
						if (OnDisconnect != null) {
							OnDisconnect (json);
						}
					}else{
						if (OnOtherUserDisconnect != null) {
							OnOtherUserDisconnect (szUUID, json);
						}
					}
				}
			});
		}
		
		/// <summary>
		/// Only removes every listener and drops the socket reference; eventMap keeps its entries
		/// until the next Open clears them.
		/// </summary>
		public void Close ()
		{
			if ( Socket == null ) {
				return;
			}
			Socket.Off ();
			Socket = null;
		}
		
		public void Attach(string eventName, Action<string> onEvent)
		{
			// Without a socket the handler is not stored at all, so it must be attached again
			// after Open.
			if (Socket == null) {
				return;
			}

			// Removing before adding means that attaching an equal delegate twice still leaves a
			// single copy in the chain.
			if (eventMap.ContainsKey (eventName)) {
				eventMap [eventName] -= onEvent;
				eventMap [eventName] += onEvent;
			} else {
				// The first handler for a name creates the entry, and only this branch calls
				// Socket.On, so each event name has exactly one socket callback.
				eventMap.Add (eventName, null);
				eventMap [eventName] += onEvent;
				
				// The callback looks up eventMap[eventName] each time it fires, so later Attach
				// and Detach calls take effect without registering again.
				var callback = new SocketIOCallback((socket, packet, args)=>{
					string response = string.Empty;
					if( args != null && 0 < args.Length){
						// Only the first argument is used; an argument that is not a string
						// becomes null.
						response = args[0] as string;
					}
					// Null and empty responses are both passed to the handlers as null.
					if (string.IsNullOrEmpty (response)) {
						if( eventMap[ eventName ] != null ){
							eventMap[ eventName ]( null );
						}
					}else{
						if( eventMap[ eventName ] != null ){
							eventMap[ eventName ]( response );
						}
					}
				});
				Socket.On (eventName, callback);
			}
		}

		public void Detach (string eventName, Action<string> onEvent)
		{
			if (Socket == null) {
				return;
			}
			if (eventMap.ContainsKey (eventName)) {
				// Removing a delegate that is not in the chain leaves the chain unchanged.
				eventMap [eventName] -= onEvent;
				// When the last handler is gone, the socket listener and the map entry are removed
				// so that a later Attach registers a fresh callback.
				if (eventMap [eventName] == null) {
					Socket.Off (eventName);
					eventMap.Remove (eventName);
				}
			}
		}

		public void JoinRoom (string roomId, string redirectUrl)
		{
			if (Socket == null) {
				return;
			}
			
			LitJson.JsonData payload = new LitJson.JsonData ();
			payload["room_id"]	= roomId;

			// No room id is passed, so the top-level room_id is null and the room only appears
			// inside the payload.
			LitJson.JsonData req = CreateRequest(null);
			// The payload is stored as a serialized JSON string nested inside the request, not as
			// an object.
			req["payload"] = payload.ToJson ();
			req["custom_headers"] = CreateCustomHeader();
			req["redirect_url"] = redirectUrl;
			EmitByType (ReflectorConnection.EmitType.room_join, req);
		}
		
		public void LeaveRoom (string roomId, string redirectUrl, Action ackCallback)
		{
			if (Socket == null) {
				// With no socket the acknowledgement runs at once, so the caller's continuation
				// runs in either case.
				ackCallback ();
				return;
			}
			
			LitJson.JsonData payload = new LitJson.JsonData ();
			payload["room_id"]	= roomId;
			
			LitJson.JsonData req = CreateRequest(roomId);
			req["payload"] = payload.ToJson ();
			req["custom_headers"]	= CreateCustomHeader();
			req["redirect_url"] = redirectUrl;
			
			// ackCallback runs when the socket acknowledges the room_leave emit; the
			// acknowledgement's arguments are ignored.
			EmitByType (ReflectorConnection.EmitType.room_leave, (socket, packet, args) =>{
				ackCallback ();
			}, req);
		}
		
		public void EmitServer (string roomId, string redirectUrl, string payload)
		{
			if (Socket == null) {
				return;
			}

			LitJson.JsonData req = CreateRequest (roomId);
			req["payload"] = payload;

			LitJson.JsonData headers = CreateCustomHeader ();
			// The form Content-Type header is added only when there is a payload to send.
			if (!string.IsNullOrEmpty (payload)) {
				headers ["Content-Type"] = "application/x-www-form-urlencoded; charset=UTF-8";
			}

			req["custom_headers"] = headers;
			req["redirect_url"] = redirectUrl;

			EmitByType(ReflectorConnection.EmitType.server, req);
		}
		
		public void EmitServer (string roomId, string redirectUrl, LitJson.JsonData payload)
		{
			EmitServer (roomId, redirectUrl, payload.ToJson ());
		}
		
		public void EmitBroadcast (string roomId, string castEventName, string payload)
		{
			LitJson.JsonData req = CreateRequest ( roomId );
			req["payload"] = payload;
			req["cast_event_name"] = castEventName;
			EmitByType (ReflectorConnection.EmitType.broadcast, req);
		}
		
		public void EmitBroadcast (string roomId, string castEventName, LitJson.JsonData payload)
		{
			EmitBroadcast (roomId, castEventName, payload.ToJson ());
		}
		
		public void EmitUnicast (string roomId, string[] targetUuid, string castEventName, string payload)
		{
			LitJson.JsonData req = CreateRequest (roomId);
			req["payload"] = payload;
			req["cast_event_name"]	= castEventName;
			// Targets are sent as one comma-separated string, e.g. {"a","b"} becomes "a,b".
			req["target_uuid"] = string.Join (",", targetUuid );
			EmitByType (ReflectorConnection.EmitType.unicast, req);
		}
		
		public void EmitUnicast (string roomId, string[] targetUuid, string castEventName, LitJson.JsonData payload)
		{
			EmitUnicast (roomId, targetUuid, castEventName, payload.ToJson ());
		}
		
		public void SetSharedStorage (string roomId, string eventName, string key, string value)
		{
			LitJson.JsonData req = CreateRequest (roomId);
			req["room_id"] = roomId;
			req["on_change_event_name"] = eventName;
			// The stored key is prefixed with the event name; eventName "score" and key "A" give
			// "scoreA".
			req["key"] = eventName + key;
			req["payload"] = value;
			req["cast_event_name"] = ReflectorConnection.ListenerEventNameSetSharedStorage;
			EmitByType (ReflectorConnection.EmitType.set_shared_storage_in_room, req);
		}
		
		public void GetSharedStorage (string roomId, string eventName, string key)
		{
			LitJson.JsonData req = CreateRequest (roomId);
			req["room_id"] = roomId;
			req["cast_event_name"]	= eventName;
			// Uses the same prefixing as SetSharedStorage, so equal eventName and key arguments
			// address the same stored key.
			req["key"] = eventName + key;
			LitJson.JsonData join_data = new LitJson.JsonData ();
			req["payload"] = join_data.ToJson ();
			EmitByType (ReflectorConnection.EmitType.get_shared_storage_in_room, req);
		}
		
		//
		// private
		//
		public enum EmitType
		{
			/// <summary>
			/// The member name, produced by ToString, is emitted as the Socket.IO event name, so
			/// renaming a member changes the event sent.
			/// </summary>
			server = 0,
			broadcast = 1,
			unicast = 2,
			room_join = 3,
			room_leave = 4,
			set_shared_storage_in_room = 5,
			get_shared_storage_in_room = 6,
		}
		
		private void EmitByType (EmitType emitType, LitJson.JsonData req)
		{
			if (Socket == null) {
				return;
			}
			
			// The whole request goes out as a single JSON string argument.
			Socket.Emit (emitType.ToString (), req.ToJson ());
		}
		
		private void EmitByType (EmitType emitType, SocketIOAckCallback ackCallback, LitJson.JsonData req)
		{
			if (Socket == null) {
				return;
			}
						
			Socket.Emit (emitType.ToString (), ackCallback, req.ToJson ());
		}
		
		private static readonly DateTime UNIX_EPOCH = new DateTime (1970, 1, 1, 0, 0, 0, 0 );
		
		private long GetCurrentTimestamp ()
		{
			DateTime unixNow = System.DateTime.Now;
			TimeSpan unixNowSpan = ( unixNow - UNIX_EPOCH );
			// Milliseconds from the epoch constant to DateTime.Now, truncated to a long.
			return (long)(unixNowSpan.TotalMilliseconds );
		}
		
		private LitJson.JsonData CreateRequest (string roomId)
		{
			/**
			 * make request 共通化
			 */
			
			long requestedTimestamp = GetCurrentTimestamp ();
			
			// Every request carries a timestamp, the local UUID and room_id, which may be null.
			LitJson.JsonData req = new LitJson.JsonData ();
			req ["request_timestamp"] = requestedTimestamp;
			req ["uuid"] = TelvonexUserInfo.UUID;
			req ["room_id"] = roomId;
			return req;
		}
		
		private LitJson.JsonData CreateCustomHeader ()
		{
			LitJson.JsonData customHeader = new LitJson.JsonData ();
			customHeader ["Accept"] = "application/json";
			// The session id is sent as the PHPSESSID cookie value.
			customHeader ["Cookie"] = string.Format ("PHPSESSID={0}", TelvonexUserInfo.SessionId);
			customHeader ["User-Agent"] = UserAgent.GetUserAgent ();
			customHeader ["Uuid"] = TelvonexUserInfo.UUID;
			return customHeader;
		}
	}
	
}
