/*
 * Read-only view over one banner master record. Each property returns the matching record field,
 * with the integer type cast to BannerType. GetAsyncLoadSprite passes the record's bundle and
 * resource names to AliceAssetLoader to load the banner image.
 */
using Alice.Data.Mst;
using Alice.Manager.AssetBundle;
using System;
using System.Collections;
using UnityEngine;

namespace Alice.Model.Banner
{
	public class BannerDataModel
	{
        private BannerMstRecord bannerMstRecord;

		public BannerDataModel(BannerMstRecord bannerMstRecord)
		{
            this.bannerMstRecord = bannerMstRecord;
		}
		
		public BannerMstRecord BannerMst
		{
			get { return bannerMstRecord; }
		}

		public int BannerMstId
		{
			get { return bannerMstRecord.bannerMstId; }
		}

		public BannerType Type
		{
			// The cast does no range check, so an integer with no matching BannerType member comes
			// back as that raw value.
			get { return (BannerType)bannerMstRecord.type; }
		}
		
		public string ResourceName
		{
			get { return bannerMstRecord.resourceName; }
		}

		public string AssetBundleName
		{
			get { return bannerMstRecord.assetBundleName; }
		}

		public int OsType
		{
			get { return bannerMstRecord.osType; }
		}

		public string TransitionSceneName
		{
			get { return bannerMstRecord.transitionSceneName; }
		}

		public int ObjectId
		{
			get { return bannerMstRecord.objectId; }
		}

		public int Priority
		{
			get { return bannerMstRecord.priority; }
		}

		public bool IsDeleted
		{
			get { return bannerMstRecord.isDeleted; }
		}

		/// <summary>
		/// Loads the banner image from its asset bundle and hands it to the callback.
		/// </summary>
		public IEnumerator GetAsyncLoadSprite(Action<Sprite> callback)
		{
			// The loader's enumerator is handed back for the caller to drive, for example as a
			// coroutine, and the sprite arrives through callback.
			return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(AssetBundleName, ResourceName, callback);
		}
	}
}
