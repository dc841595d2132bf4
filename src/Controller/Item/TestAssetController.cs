/*
 * Loads a texture from a cached or downloaded asset bundle into an Image at start, then lets
 * buttons destroy the image or unload the bundle. The bundle field, set by the AssetStart
 * coroutine, is shared by the unload methods and OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.View.Common.Popup;
using Alice.Controller.Common;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Extension;

namespace Alice.Controller.Item
{
	public class TestAssetController : BaseController
	{
		[SerializeField]
		private Image testImage;

		[SerializeField]
		private Button DestroyImageButton;

		[SerializeField]
		private Button UnloadAssetTrueButton;

		[SerializeField]
		private Button UnloadAssetFalseButton;

		private UnityEngine.AssetBundle bundle;

		private void Start()
		{
			StartCoroutine(AssetStart());
		}

		public void DestroyImage()
		{
			UnityEngine.Object.Destroy(testImage.gameObject);
		}

		public void UnloadAssetTrue()
		{
			// Passing true also destroys objects already loaded from the bundle, including the
			// texture behind testImage's sprite.
			bundle.Unload(true);
		}

		public void UnloadAssetFalse()
		{
			UnityEngine.Object.Destroy(DestroyImageButton.gameObject);
			UnityEngine.Object.Destroy(UnloadAssetTrueButton.gameObject);
			UnityEngine.Object.Destroy(UnloadAssetFalseButton.gameObject);
			// Destroying this component triggers OnDestroy, which unloads the bundle with false.
			UnityEngine.Object.Destroy(this);
		}

		private void OnDestroy()
		{
			Debug.Log("OnDestroy".WithColor("yellow"));
			bundle.Unload(false);
		}

		private IEnumerator AssetStart()
		{
			// LoadFromCacheOrDownload needs the cache system ready, so the coroutine yields one
			// frame at a time until it is.
			while (!Caching.ready)
			{
				yield return null;
			}
			WWW www = WWW.LoadFromCacheOrDownload(EnvironmentDefine.GetAssetBundleServerUrl() + "Android/tips1", 1);
			yield return www;
			bundle = www.assetBundle;
			AssetBundleRequest request = bundle.LoadAssetAsync("Tips008", typeof(Texture2D));
			yield return request;
			Texture2D texture = request.asset as Texture2D;
			Sprite sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero, 100f);
			testImage.sprite = sprite;
			texture = null;
			sprite = null;
			request = null;
			www.Dispose();
		}
	}
}
