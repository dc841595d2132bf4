/*
 * Base for asynchronous asset bundle loads that a caller can yield on as an enumerator. Subclasses
 * supply the bundle, the error, the source path and a completion flag. The static helpers build
 * the on-disk cache path under the local resource base and the platform-prefixed key used in the
 * hash list.
 */
using System;
using System.Collections;
using UnityEngine;
using Aries.Common;
using RenvaNix.Manager.ResourceFile;

namespace AG
{
	public abstract class LoadABOperation : System.Collections.IEnumerator, IDisposable
	{
		#region //新路径方式
		public const string SUBPATH = "assetbundles/";


		public string name { get; set; }

		/// <summary>
		/// error
		/// </summary>
		public abstract string error { get; }

		/// <summary>
		/// AssetBundle
		/// </summary>
		public abstract AssetBundle assetBundle { get; }


		#region 原方式
		public static string GetLocalPath(string name)
		{
			return AriesSingleton<ResourceFileManager>.Instance.LocalPathBase + SUBPATH + name;
		}

		public static string GetNameInHashList(string name)
		{
			return RenvaNix.AssetBundles.Utility.GetPlatformName() + "/" + name;
		}
		#endregion

		public abstract string path { get; }

		public abstract bool isDone { get; }

		
		#region IEnumerator
		public object Current { get { return null; } }
		
		/// <summary>
		/// Returning true means the base itself never finishes. Both subclasses here override this
		/// to return !isDone.
		/// </summary>
		public virtual bool MoveNext() { return true; }
		
		public void Reset() { }
		
		#endregion
		public abstract void Dispose();
		#endregion
	}
}
