/*
 * Downloads a bundle from the current resource line and writes bytes that match the hash list into
 * the local cache. After errors or MD5 mismatches it makes a new request, until the retry count
 * reaches the line count. All of this happens inside the isDone getter, so polling it (directly,
 * or through MoveNext when yielded) drives both the retries and the file write. Meanwhile error
 * stays null until the retries are used up.
 */
using System.IO;
using UnityEngine;
using AG.Net;
using AG.Protocol;
using AG;

namespace AG
{
	public class LoadABOperationRemote : LoadABOperation
	{
		protected static readonly MultiLine domain;

		private WWW www;
		private string mUrl;
		int mRetryCount;//重试次数
		/// <summary>
		/// Cleared once the verified bytes are written, or once a mismatch happens with no retries
		/// left.
		/// </summary>
		bool mWriteFlag = true;//需要保存
		
		public LoadABOperationRemote(string url)
		{
			mUrl = url;
			CreateWWW(url, false);
		}

		static LoadABOperationRemote()
		{
			domain = NetHelper.Instance.ResMultiLine;
		}

		public override string error
		{
			get {
				if (www != null) {
					// Hides errors while retries remain, so callers see a failure only after the
					// last attempt.
					if (mRetryCount < domain.lineCount) {
						return null;
					}
					return www.error;
				}
				return null;
			}
		}

		public override AssetBundle assetBundle
		{
			get {
				if (www != null && www.isDone) {
					return www.assetBundle;
				}
				return null;
			}
		}

		public override bool isDone
		{
			get {
				if (www != null) {
					bool result = false;
					if (www.error != null) {
						// With lineCount 2: the first error calls domain.Error and requests again
						// with mRetryCount 1, and the second does the same with mRetryCount 2. The
						// third error makes isDone return true.
						if (mRetryCount >= domain.lineCount) {
							result = true;
						} else {
							domain.Error();

							CreateWWW(mUrl, true);
						}
					} else if (www.isDone && mWriteFlag) {
						HashList hashList = AGABResList.ReadFromLocal();
						string rname = GetNameInHashList(name);
						HashFile file = hashList.GetHashFile(rname);
						string md5 = AGUtil.EncryptMD5(www.bytes);
						// GetHash returns null for a name that is not in the list, so such a
						// download never matches and is never written.
						string hash = hashList.GetHash(rname);
						bool v = md5 == hash;

						if(v)
						{
							string path = LoadABOperation.GetLocalPath(name);
							// Takes the directory part of the path to create it. The path always
							// holds a '/' because GetLocalPath inserts SUBPATH.
							string filePath = path.Substring(0, path.LastIndexOf('/'));
							if (!Directory.Exists(filePath))
							{
								Directory.CreateDirectory(filePath);
							}					
							File.WriteAllBytes(path, www.bytes);
							mWriteFlag = false;
						}
						else
						{
							// A hash mismatch counts as a retry, restarting the download on the
							// current server line until the retries run out.
							if (mRetryCount < domain.lineCount) {
								CreateWWW(mUrl, true);
							} else {
								mWriteFlag = false;
							}
							Debug.LogWarningFormat("AB File MD5:<color=green>{0}</color> not equal!\n{1}\n{2}", name, md5, hash);
						}

						if (file == null) {
							Debug.LogWarningFormat("Download AB <color=green>{0}</color> doesn't exist in hashlist.", name);
						}

						// Reports done once the bytes are saved or the retries run out.
						result = !mWriteFlag;
					}

					return result;
				}
				return false;
			}
		}

		public override string path
		{
			get {
				if (www != null) {
					return www.url;
				}

				return string.Empty;
			}
		}

		private void CreateWWW(string url, bool errorOccur)
		{
			// The url is relative, and each request prefixes domain.Url as it stands at that
			// moment.
			string requestUrl = domain.Url + url;
			www = new WWW(requestUrl);
			if (errorOccur == true)
				mRetryCount++;
		}

		public override void Dispose()
		{
			www.Dispose();
			www = null;
		}

		public override bool MoveNext()
		{
			return !isDone;
		}

	}
}
