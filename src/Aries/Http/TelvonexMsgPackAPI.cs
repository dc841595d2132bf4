/*
 * Sends requests through a PostConnection with a RequestEncoder and decodes the msgpack reply into
 * TelvonexResContainer. createConnection hops to the main thread when it is called from a
 * background thread. Transport errors go to onErrorAG, which either reports them or marks the
 * server domain as failed and forces a retry. onError treats an error reply that carries a msgpack
 * content type as a normal finish, so its body is still decoded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Aries.Common;
using Aries.Coroutines;
using AG;
using MsgPack;
using UnityEngine;
using AG.Net;
using Alice.Model.Config;
using System.Threading;

namespace Aries.Http
{
	/// <summary>
	/// An API class that uses TelvonexMsgPack serializatoin to communicate
	/// </summary>
	public class TelvonexMsgPackAPI<reqT, resT> : TelvonexAPI<reqT, resT> where reqT : TelvonexReqBase
	{
		public Action<WWW> OnProgress;
		public Action<ITelvonexAPI, AriesHttpException> OnError;

		public TelvonexMsgPackAPI(string url, reqT requestPayload, Dictionary<string, string> requestHeader = null, string method = "POST")
		:base(url, requestPayload, requestHeader, method)
		{
		}

		public virtual MultiLine ServerDomain
		{
			get
			{
				return NetHelper.Instance.GameServerMulitLine;
			}
		}

		override protected void createConnection(Action<Connection> callback)
		{
			// From a background thread, the call is re-queued on the main thread and the callback
			// runs later.
			if (Thread.CurrentThread.IsBackground)
			{
				AriesCoroutine.RunInMainThread(() => {
					createConnection(callback);
				});
			}
			else
			{
				var encoder = new RequestEncoder<reqT, resT>(this);
				encoder.OnSign = OnSign;

				// OnSign and OnProgress are read when the connection is built, so delegates
				// assigned afterwards do not reach this connection.
				var conn = PostConnection<reqT, resT>.Create(ServerDomain, Url, encoder, RequestHeader)
					.SetEventHandlers
					(
						onFinish,
						onErrorAG,
						onCancel,
						OnProgress
					);
				callback(conn);
			}
		}

		protected void onErrorAG(AriesHttpException ex)
		{
			bool is_gacha_exec = (this.Url.Contains ("/api/gacha/gacha_exec"));
			// The error is reported when EndAutoConnect returns true or the URL contains the gacha
			// exec path. Otherwise the domain is flagged and the request is sent again.
			if( ServerDomain.EndAutoConnect() || is_gacha_exec )
			{
				onError(connection, ex);
			}
			else
			{
				ServerDomain.Error();
				// force bypasses RetryStrategy, so these retries continue until EndAutoConnect
				// returns true.
				Retry(true);
			}
		}

		override protected void decodeResponse(WWW www, Action<TelvonexResContainer<resT>, AriesHttpException> callback)
		{
			// Decode response payload
			var bytes = www.bytes; // Alloc new array
			try
			{
				MsgPack.ObjectPacker packer = new ObjectPacker();
				var container = packer.Unpack<TelvonexResContainer<resT>>(bytes);
				// Only a non-empty downloadUrl overwrites the stored one; RequestId.Id is replaced
				// by every decoded reply.
				if (!string.IsNullOrEmpty(container.downloadUrl))
				{
					StoreUrlConfigModel.downloadUrl = container.downloadUrl;
				}
				RequestId.Id = container.requestid;
				callback(container, null);
			}
			catch (Exception ex)
			{
				// A decode failure is logged and reported as a DecodeError with a null container
				// on the main thread.
				AriesCoroutine.RunInMainThread(() => 
				{
					Debug.LogError(ex);
					var converted = new AriesHttpException(AriesHttpException.Reason.DecodeError, www.url, ex);
					callback(null, converted);
				});
			}
		}

		public bool SaveBinaryFile(string _path, string _name, byte[] bytes)
		{
			//保存したファイル
			try
			{
				//保存したファイルのパス
				string filePath = _path + _name;
				// _path and _name are concatenated as is, so _path needs a trailing separator:
				// "/data/" and "a.bin" give "/data/a.bin". A missing directory is created, and
				// FileMode.Create overwrites an existing file.
				if (Directory.Exists (Path.GetDirectoryName (filePath)) == false) {
					Directory.CreateDirectory (Path.GetDirectoryName (filePath));
				}
				//ファイルを作成してファイルストリームを作る
				FileStream fs = new FileStream (filePath, FileMode.Create);
				//ファイルストリームをバイナリ出力にする
				BinaryWriter bw = new BinaryWriter (fs);
				//バイナリで書き出し
				bw.Write (bytes);
				//閉じる
				bw.Close ();
				fs.Close ();
			}
			catch(IOException ex)
			{
				// Only IOException returns false; other exceptions propagate to the caller.
				Debug.LogError(ex.Message);
				return false;
			}
			return true;
		}

		public Action<ITelvonexAPI, byte[]> OnSign
		{
			get;
			set;
		}

		protected void onError(Connection connection, AriesHttpException ex)
		{
			requesting = false;
			// An error reply whose body is msgpack is decoded through onFinish, so logical errors
			// in it reach the normal handlers.
			if (ex.ResponseHeaders.ContainsKey("CONTENT-TYPE") && ex.ResponseHeaders["CONTENT-TYPE"] == "application/x-msgpack")
			{
				this.onFinish(connection.Current as WWW);
				return;
			}

			if (OnError != null)
			{
				OnError(this, ex);
			}
		}
	}
}
