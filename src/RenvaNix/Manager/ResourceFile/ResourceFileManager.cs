/*
 * Keeps resource files in a local folder in step with a list of records, each stored at
 * LocalPathBase plus its resourceName. FilterByRequireDownload compares local files against the
 * records' MD5 hashes on background delegate calls. The Load methods and LoadResourceFileList then
 * fetch files with WWW and overwrite the local copy. Remote URLs are built from the shared
 * resource MultiLine, and the versioned download retries through it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

using Aries.Common;
using RenvaNix.Config;
using RenvaNix.Model.ResourceFile;
using RenvaNix.Util;
using AG;
using AG.Net;
using Alice.Net.Http.Mst;

namespace RenvaNix.Manager.ResourceFile
{
	public class ResourceFileManager : AriesSingleton<ResourceFileManager> {

		public ResourceFileManager() { }
		
		public MultiLine domain { get {
			return NetHelper.Instance.ResMultiLine;
		} }

		/// <summary>
		/// Editor, Android and iPhone share one base; any other platform logs a warning and returns
		/// an empty string, leaving URLs as bare relative paths.
		/// </summary>
		public string RemotePathBase {
		get {
			string remoteUrl = domain.Url + DefaultContainer.Resolve<IResourceFileConfig>().remoteUrl;
			if ( PlatformUtil.IsEditor() ) {
				return remoteUrl;
			}
			if ( PlatformUtil.IsAndroid() ) {
				return remoteUrl;
			}
			if ( PlatformUtil.IsIPhonePlayer() ) {
				return remoteUrl;
			}
			Debug.LogWarning ("unknown os type");
			return String.Empty;
		}
		}

		/// <summary>
		/// In the editor, files sit under StreamingFiles relative to the working directory;
		/// elsewhere they go under persistentDataPath.
		/// </summary>
		public string LocalPathBase {
		get {
			if ( PlatformUtil.IsEditor () ) {
				return Path.GetFullPath ("./StreamingFiles/");
			}
			return Path.GetFullPath ( UnityApplicationVariables.persistentDataPath + "/");
		}
		}

		public bool IsExist(string path) {
			string localPath = LocalPathBase + path;
			return File.Exists (localPath);
		}


		/// <summary>
		/// Gives lowercase hex without dashes, e.g. bytes 0xAB,0x01 give "ab01"; opening the file
		/// throws if it is absent.
		/// </summary>
		public string GetHash(string path) {
			string localPath = LocalPathBase + path;
	     	using (MD5 md5 = MD5.Create()) {
            	using (FileStream fs = File.OpenRead(localPath)) {
                	byte[] hashBytes = md5.ComputeHash(fs);
                	return BitConverter.ToString(hashBytes).Replace("-", String.Empty).ToLower();
            	}
        	}
		}

		private delegate ResourceFileMstModel GetResourceFileMstModelDelegate(ResourceFileMstModel model);
		private delegate void ProcessResourceFileMstModelDelegate(ResourceFileMstModel model, Action<ResourceFileMstModel> onSuccess, Action<ResourceFileMstModel, string> onError);

		/// <summary>
		/// Starts one thread-pool call of GetRequireDownloadModel per frame; each callback reports
		/// progress as a whole percent, e.g. 3 of 4 done gives 75.
		/// </summary>
		public IEnumerator FilterByRequireDownload(IEnumerable<ResourceFileMstModel> sources, Action<int> onProgress, Action<IEnumerable<ResourceFileMstModel>> onComplete) {

			GetResourceFileMstModelDelegate func = GetRequireDownloadModel;
			List<IAsyncResult> results = new List<IAsyncResult>();

			int completedCount = 0;

			foreach ( var source in sources ) {
				IAsyncResult result = func.BeginInvoke (source, delegate {
					++completedCount;
					float progress = (float)completedCount / sources.Count();
					Debug.Log(progress);
					onProgress(Mathf.FloorToInt(progress * 100f));
				}, null);
				results.Add (result);
				yield return null;
			}
			// Polls once per frame until every call has finished.
			while ( results.Any(r => !r.IsCompleted ) ) {				
				yield return null;
			}

			// This query is deferred, so EndInvoke runs when onComplete enumerates it; null
			// results (files already current) are dropped.
			var requireArray = results
				.Where(r => r.IsCompleted)
				.Select(r => func.EndInvoke (r))
				.Where (r => r != null);

			onComplete(requireArray);
		}

		private ResourceFileMstModel GetRequireDownloadModel(ResourceFileMstModel model){
			if ( !IsRequireDownload (model) ) {
				return null;
			}
			return model;
		}

		/// <summary>
		/// The editor checks against androidHash. A record with no hash never needs a download and
		/// a missing file always does; otherwise the local MD5 must match, e.g. "ab01" against
		/// "ab02" means download.
		/// </summary>
		private bool IsRequireDownload(ResourceFileMstModel model) {
			string hash = string.Empty;
			if ( PlatformUtil.IsEditor () )
			{
				hash = model.ResourceFileMstRecord.androidHash;
			}
			else if ( PlatformUtil.IsAndroid() )
			{
				hash = model.ResourceFileMstRecord.androidHash;
			}
			else if ( PlatformUtil.IsIPhonePlayer() )
			{
				hash = model.ResourceFileMstRecord.iosHash;
			}

			if ( string.IsNullOrEmpty( hash ) ) {
				return false;
			}

			bool isExist = IsExist (model.ResourceFileMstRecord.resourceName);
			if ( !isExist ) {
				return true;
			}

			string localPath = LocalPathBase + model.ResourceFileMstRecord.resourceName;
			string computedHash = AGUtil.GetFileMD5 ( localPath );

			return computedHash != hash;
		}

		public IEnumerator Load(ResourceFileMstModel model, Action<string> onError, Action<int> onDownloadUpdate) {
			// On success this reports the record's size string parsed as an int, or 0 if it fails
			// to parse.
			yield return LoadSingle (model, successModel => {
				int size = 0;
				int.TryParse( model.ResourceFileMstRecord.size, out size);
				onDownloadUpdate(size);
			}, downloadedBytes => {}, (errorModel, message) => {
				onError(message);
			});
		}

		[Obsolete]
		public IEnumerator Load(ResourceFileMstModel model, Action onSuccess, Action<string> onError) {

			if ( onSuccess == null ) {
				onSuccess = () => {};
			}
			if ( onError == null ) {
				onError = str => {};
			}

			// When the local file already matches, the transfer is skipped and success is still
			// reported.
			bool isRequireDL = IsRequireDownload (model);
			if ( !isRequireDL ) {
				onSuccess();
				yield break;
			}

			yield return LoadSingle (model, onSuccess, onError);

			yield break;
		}

		/// <summary>
		/// Downloads one model at a time through the unversioned LoadSingle and stops at the first
		/// error without calling onSuccess.
		/// </summary>
		public IEnumerator LoadResourceFileList( List<ResourceFileMstModel> models, Action onSuccess, Action<string> onError )
		{
			bool[] completed = new bool[models.Count];
			bool isError = false;
			int index = 0;

			foreach(var model in models){
				yield return LoadSingle(model, () => {
					completed[index] = true;
				}, error => {
					onError(error);
					isError = true;
				});
				if ( isError ) {
					yield break;
				}
				++index;
			}

			// With an empty list the wait ends at once and onSuccess still runs.
			yield return new WaitUntil(() => !completed.Any(x => x.Equals(false)));
			onSuccess();
		}

		private IEnumerator LoadSingle(ResourceFileMstModel model, Action<ResourceFileMstModel> onSuccess, Action<int> onDownloadUpdate, Action<ResourceFileMstModel, string> onError) {
			//domainをリソース用にしてMstAPIを叩く
			var version = MstApi.GetClientVersion(34).version;

			// The URL is base, version, "/" and name, e.g. base "B/", version 12 and name "a.bin"
			// give "B/12/a.bin".
			StringBuilder urlSB = new StringBuilder();
			urlSB.Append(RemotePathBase);
			urlSB.Append(version);
			urlSB.Append("/");
			urlSB.Append(model.ResourceFileMstRecord.resourceName);
			string remotePath = urlSB.ToString();

			var www = new WWW( remotePath );
			while(true)
			{
				yield return www;
				if ( !String.IsNullOrEmpty( www.error ) ) {
					// If EndAutoConnect returns true, the error goes to onError and the loop ends.
					// Otherwise domain.Error() is called and the URL is rebuilt, so RemotePathBase
					// reads domain.Url again for the retry.
					if(domain.EndAutoConnect()){
						onError( model, www.error );
						break;
					}else{
						domain.Error();
						www.Dispose();

						urlSB = new StringBuilder();
						urlSB.Append(RemotePathBase);
						urlSB.Append(version);
						urlSB.Append("/");
						urlSB.Append(model.ResourceFileMstRecord.resourceName);
						www = new WWW(urlSB.ToString());
						yield return null;
					}
				} else {
					// Parent folders are created first, then any earlier copy is overwritten.
					string localPath = LocalPathBase + model.ResourceFileMstRecord.resourceName;
					FileInfo fileInfo = new FileInfo (localPath);
					fileInfo.Directory.Create ();
					System.IO.File.WriteAllBytes (localPath, www.bytes);
					www.Dispose();
					www = null;

					onSuccess (model);
					break;
				}
			}
		}

		/// <summary>
		/// Downloads from the unversioned path with no retry.
		/// </summary>
		private IEnumerator LoadSingle(ResourceFileMstModel model, Action onSuccess, Action<string> onError) {

			string remotePath = RemotePathBase + model.ResourceFileMstRecord.resourceName;

			var www = new WWW( remotePath);
			yield return new WaitUntil(() => www.isDone );
			if ( !String.IsNullOrEmpty( www.error ) ) {
				onError(www.error);
				yield break;
			}

			string localPath = LocalPathBase + model.ResourceFileMstRecord.resourceName;
			FileInfo fileInfo = new FileInfo (localPath);
			fileInfo.Directory.Create ();
			System.IO.File.WriteAllBytes (localPath, www.bytes);
			onSuccess ();
		}

		/// <summary>
		/// Nothing happens when the file is absent.
		/// </summary>
		public void DeleteResourceFileByName(string fileName) {

			if ( IsExist(fileName) ){
				string localPath = LocalPathBase + fileName;
				File.Delete(localPath);
			}

		}

	}
}
