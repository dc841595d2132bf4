/*
 * Read-only wrapper over an asset bundle replacement master record, pairing a before bundle and
 * resource name with an after pair, plus a start and end time. Each property returns the matching
 * record field unchanged; nothing here applies the replacement or checks the time window.
 */
using System;
using Alice.Data.Mst;
using Aries.Common;
using UnityEngine;

namespace Alice.Model.Mst
{
	public class AssetBundleReplaceMstModel
	{
		private AssetBundleReplaceMstRecord _assetBundleReplaceMstRecord;

		public AssetBundleReplaceMstModel(AssetBundleReplaceMstRecord assetBundleReplaceMstRecord)
		{
			_assetBundleReplaceMstRecord = assetBundleReplaceMstRecord;
		}

		public int AssetBundleReplaceMstId
		{
			get { return _assetBundleReplaceMstRecord.assetBundleReplaceMstId; }
		}
		
		public string BeforeAssetBundleName
		{
			get { return _assetBundleReplaceMstRecord.beforeAssetBundleName; }
		}

		public string BeforeResourceName
		{
			get { return _assetBundleReplaceMstRecord.beforeResourceName; }
		}

		public string AfterAssetBundleName
		{
			get { return _assetBundleReplaceMstRecord.afterAssetBundleName; }
		}

		public string AfterResourceName
		{
			get { return _assetBundleReplaceMstRecord.afterResourceName; }
		}

		public DateTime StartTime
		{
			get { return _assetBundleReplaceMstRecord.startTime; }
		}

		public DateTime EndTime
		{
			get { return _assetBundleReplaceMstRecord.endTime; }
		}
	}
}
