/*
 * Loads and places the parts of an ultimate-art movie. Setup runs EffectObjectLoad, which
 * instantiates each EffectObjects entry under its effectRoots slot, puts the spine texture on the
 * skeleton animations and puts the background texture on the background renderer. Subclasses
 * supply the god type, texture names and effect list through the virtual properties, whose base
 * values are 0 and null. Each load runs as its own coroutine. Counters and a flag, raised in every
 * load callback, tell the final wait when each requested asset has answered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Common;
using UnityEngine;
using Alice.AssetBundle.Art;
using Spine.Unity;
using RenvaNix.Core.Extension;
namespace Alice.GvgBattle.View
{
	/// <summary>
	/// ウルトラアーツのムービー基底クラス
	/// </summary>
	public class UltimateArtMovieBase : MonoBehaviour
	{
		// 生成するエフェクトたち
		[SerializeField]
		protected GameObject[] effectRoots;

		// 演出に使うスパインたち
		[SerializeField]
		private SkeletonAnimation[] skeletonAnimations;

		// 演出に使う背景オブジェクト (マテリアルは差し替えテクスチャで利用されているので、差し替える要素がある場合のみ登録してください)
		[SerializeField]
		private GameObject backgroundObject;

		// 生成するエフェクトの構造体
		protected struct EffectObject
		{
			public string objectName;
			public Vector3 position;
			public Vector3 rotation;
			public Vector3 scale;
			public string	tagName;	//	未指定nullは未変更
			public string	layerName;	//	タグでレイヤー指定してもなぜかレイヤーが変わらないので、こちらを使う
			public string	effectName;
			public EffectObject[] childEffectObjects;

			/// <summary>
			/// effectName falls back to objectName when null, so an object named after its asset
			/// needs only one string. The layer defaults to MainUI, and a null tag leaves the
			/// prefab's tag as it is.
			/// </summary>
			public EffectObject(string objectName, Vector3 position, Vector3 rotation, Vector3 scale, string effectName = null, EffectObject[] childEffectObjects = null, string layerName = "MainUI", string tagName = null)
			{
				this.objectName = objectName;
				this.position = position;
				this.rotation = rotation;
				this.scale = scale;
				
				this.tagName = tagName;
				this.layerName = layerName;
				this.effectName = effectName ?? objectName;
				this.childEffectObjects = childEffectObjects;
			}
		}

		/// <summary>
		/// A null BackgroundTextureName makes EffectObjectLoad skip the background load entirely.
		/// </summary>
		protected virtual int GodType { get { return 0; } }
		protected virtual string SpineTextureName { get { return null; } }
		protected virtual string BackgroundTextureName { get { return null; } }
		protected virtual EffectObject[] EffectObjects { get { return null; } }

		#region 公開関数

		/// <summary>
		/// セットアップ
		/// </summary>
		/// <param name="callback">読み込み完了後に呼ぶコールバック</param>
		/// <returns></returns>
		public IEnumerator Setup(Action callback = null)
		{
			// The callback below sets this flag. Setup is an iterator, so the caller has to run it
			// as a coroutine for the wait to happen.
			var isLoadFinish = false;
			Action callBack = () =>
			{
				isLoadFinish = true;
			};
			StartCoroutine(EffectObjectLoad(EffectObjects, null, callBack));
			yield return new WaitUntil(() => isLoadFinish);
			if(callback != null)
			{
				callback();
			}
		}
		#endregion // 公開関数

		#region プライベート関数
		/// <summary>
		/// エフェクトを設定
		/// </summary>
		/// <param name="effectObjects"></param>
		/// <returns></returns>
		private IEnumerator EffectObjectLoad(EffectObject[] effectObjects, GameObject parent = null, Action callback = null)
		{
			var effectLoadFinishCount = 0;

			// エフェクト読込
			yield return effectObjects.For((elem, index) =>
			{	
				StartCoroutine(UltimateArtAssetLoader.Instance.LoadUltimateArtMovieParts(GodType, elem.effectName, res =>
					{
						if(res != null)
						{
							var go = Instantiate(res);
							go.transform.name = elem.objectName;
							if(elem.tagName != null)
							{
								go.tag = elem.tagName;
							}
							go.layer = LayerMask.NameToLayer(elem.layerName);

							if(parent != null)
							{
								go.transform.SetParent(parent.transform);
							}
							else
							{
								// Top-level entries are parented to effectRoots at the same index,
								// so effectRoots needs at least as many entries as the effect
								// list.
								go.transform.SetParent(effectRoots[index].transform);
							}
							go.transform.localPosition = elem.position;
							go.transform.localRotation = Quaternion.Euler(elem.rotation);
							go.transform.localScale = elem.scale;


							// 子もいれば
							if(elem.childEffectObjects != null)
							{
								// Children load through a nested call with the new object as
								// parent and no callback, so this level's counter does not wait
								// for them.
								StartCoroutine(EffectObjectLoad(elem.childEffectObjects, go));
							}
						}
						// The counter rises whether or not an asset came back, so a missing asset
						// still lets the final wait end.
						++effectLoadFinishCount;
					}
				));
				return null;
			});
			
			var spineTextureLoadFinishCount = 0;

			// スパインにテクスチャを入れる
			yield return skeletonAnimations.For((elem, index) =>
			{
				StartCoroutine(UltimateArtAssetLoader.Instance.LoadUltimateArtMovieTexture(GodType, SpineTextureName, res => 
					{
						if(res != null)
						{
							res.name = SpineTextureName;
							// The texture goes into the first material of the first atlas asset.
							// The data asset is then reset and the animation re-initialised, so it
							// is rebuilt from the updated material.
							elem.skeletonDataAsset.atlasAssets[0].materials[0].SetTexture("_MainTex", res);
							elem.skeletonDataAsset.Reset ();
							elem.Initialize (true);
						}
						++spineTextureLoadFinishCount;
					}
				));
				return null;
			});

			var bgTextureLoadFinished = false;
			// 背景があれば、テクスチャ入れる
			if(backgroundObject == null || BackgroundTextureName == null)
			{
				bgTextureLoadFinished = true;
			}
			else
			{
				StartCoroutine(UltimateArtAssetLoader.Instance.LoadUltimateArtMovieTexture(GodType, BackgroundTextureName, res => 
					{
						if(res != null)
						{
							// Renderer.material gives this renderer its own material copy. The
							// same texture fills both _MainTex and _DetailTex.
							backgroundObject.GetComponent<Renderer>().material.SetTexture("_MainTex", res);
							backgroundObject.GetComponent<Renderer>().material.SetTexture("_DetailTex", res);
						}
						bgTextureLoadFinished = true;
					}
				));
			}
			// すべての読込が終わるのを待つ
			yield return new WaitUntil(()=> (effectObjects.Length <= effectLoadFinishCount) && (skeletonAnimations.Length <= spineTextureLoadFinishCount) && bgTextureLoadFinished);
			
			if(callback != null)
			{
				callback();
			}
		}
		#endregion // プライベート関数
	}
}
