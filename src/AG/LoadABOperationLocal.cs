/*
 * Loads a bundle from the local cache only when the cached file's MD5 matches the hash list entry.
 * On a match, TryLoad starts an in-memory asynchronous load from the buffer handed back through
 * the MD5 call. Otherwise it returns null, and the hash list's existIn value comes back through
 * the ref parameter.
 */
using System.IO;
using UnityEngine;
using AG.Protocol;

namespace AG
{
	public class LoadABOperationLocal : LoadABOperation
	{
		private AssetBundleCreateRequest mRequest;

		public LoadABOperationLocal(byte[] buffer)
		{
			mRequest = AssetBundle.LoadFromMemoryAsync(buffer);
		}

		#region //原方式
		public static void Delete(string name)
		{
			string localPath = LoadABOperation.GetLocalPath(name);
			if (File.Exists(localPath)) {
				File.Delete(localPath);
			}
		}

		/// <summary>
		/// existIn is written only on the false path. It is set to empty when the name has no hash
		/// list entry, and to the entry's value when the file is absent or its MD5 differs.
		/// </summary>
		public static bool LocalABIdenticalWithServer(string name, ref string existIn, ref byte[] buffer)
		{
			string localPath = LoadABOperation.GetLocalPath(name);
			string file = GetNameInHashList (name);
			HashFile hashFile = AGABResList.ReadFromLocal().GetHashFile(file);
			if (hashFile != null && File.Exists(localPath)) {
				string md5 = AGUtil.GetFileMD5(localPath, ref buffer);
				if (md5 == hashFile.hash) {
					return true;
				}
			}

			existIn = hashFile == null ? string.Empty : hashFile.existIn;
			return false;
		}

		public static LoadABOperationLocal TryLoad(string name, ref string existIn)
		{
			byte[] buffer = null;
			if (LocalABIdenticalWithServer(name, ref existIn, ref buffer)) {
				return new LoadABOperationLocal(buffer);
			}
			
			return null;
		}
		#endregion

		public override string error
		{
			get { return null; }
		}

		public override AssetBundle assetBundle
		{
			get { return mRequest.assetBundle; }
		}


		public override bool isDone
		{
			get { return mRequest.isDone; }
		}

		public override string path { get { return string.Empty; } }

		public override void Dispose()
		{
			mRequest = null;
		}

		public override bool MoveNext()
		{
			// This source finishes when the underlying request does, and its error is always null.
			return !isDone;
		}
	}
}
