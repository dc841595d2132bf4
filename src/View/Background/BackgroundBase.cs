/*
 * Base MonoBehaviour for battle backgrounds that fills serialized sprite renderers and material
 * textures with assets loaded by background type. SetupAsync starts one load per target through
 * the shared base controller. It counts finished loads and waits until every one has returned
 * before it runs the optional callback. The sequence, opening and switch-off methods are empty
 * virtual hooks for subclasses to override.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Linq;
using RenvaNix.Core.Extension;
using Alice.EventHandler.Common;
using Alice.Manager.BattleCommon;
using Alice.AssetBundle.Background;
using Alice.Controller.Common;
using Aries.Common;

namespace Alice.View.Background
{
	public class BackgroundBase : MonoBehaviour
	{
		protected BattleResourceManager battleResourceManager;

		[SerializeField]protected AssetSpriteRelation[] assetSpriteRelations;
		[SerializeField]protected AssetTextureRelation[] assetTextureRelations;

		[Serializable]
		protected class AssetSpriteRelation
		{
			/// <summary>
			/// Asset index passed to the loader together with the background type; one load is
			/// started per target sprite, even when several relations share a number.
			/// </summary>
			public int num;
			public Vector2 pivot;
			public SpriteRenderer[] targetSprites;
		}

		[Serializable]
		protected class AssetTextureRelation
		{
			public int num;
			public MaterialRelation[] particleTextures;
		}

		[Serializable]
		protected class MaterialRelation
		{
			public ShaderProperty shaderProperty;
			public Renderer targetRenderer;
		}

		/// <summary>
		/// Member names are used as shader property names through ToString(), so renaming a member
		/// changes which texture slot is written.
		/// </summary>
		protected enum ShaderProperty
		{
			_MainTex,
			_BumpMap
		}

		public virtual IEnumerator SetupAsync (BattleResourceManager battleResourceManager, int backgroundType, Action callback = null)
		{

			// Counts target renderers, not relations: relations with 3 and 2 targets give 5, and
			// each finished load subtracts one.
			var assetSpriteCount = assetSpriteRelations 
				.SelectMany (x => x.targetSprites)
				.Count ();

			assetSpriteRelations.ForEach (x => {
				x.targetSprites.ForEach (y => {
					// The loader callback both assigns the sprite and lowers the counter, so the
					// wait below ends only after every callback has run.
					StartCoroutineFromController (AriesSingleton<GvgBackgroundAssetLoader>.Instance.LoadGvgBackgroundSprite (backgroundType, x.num, x.pivot, z => {
						y.sprite = z;
						--assetSpriteCount;
					}));
				});
			});

			var assetTextureCount = assetTextureRelations
				.SelectMany (x => x.particleTextures)
				.Count ();

			assetTextureRelations.ForEach (x => {
				x.particleTextures.ForEach(y => {
					StartCoroutineFromController(AriesSingleton<GvgBackgroundAssetLoader>.Instance.LoadGvgBackgroundTexture2D(backgroundType, x.num, z => {
						// Reading .material gives the renderer its own material instance, so the
						// texture change reaches only this renderer.
						y.targetRenderer.material.SetTexture(y.shaderProperty.ToString(), z);
						--assetTextureCount;
					}));
				});
			});

			// One WaitWhile covers both counters, so sprites and textures load in parallel and the
			// callback runs once after both reach zero.
			yield return new WaitWhile (() => assetSpriteCount > 0 || assetTextureCount > 0);

			if(callback != null)
				callback ();
		}

		public virtual IEnumerator ChangeFieldToSiegeSequence (float moveTime, float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
		{
			// These base sequences end at once and never invoke their callbacks; subclasses supply
			// the actual transitions.
			yield break;
		}

		public virtual IEnumerator ChangeFieldToRecoverySequence (float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
		{
			yield break;
        }

        public virtual IEnumerator ChangeSiegeToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action continueCallback = null, Action callback = null)
        {
			yield break;
        }
        public virtual IEnumerator ChangeRecoveryToFieldSequence(float viewWaitTime, float blurTime, bool spModeCheck, Action callback = null)
        {
			yield break;
        }

        protected void StartCoroutineFromController(IEnumerator coroutine)
		{
			// The coroutine is handed to the BaseController's GameObject through its
			// ICoroutineEventHandler, so the load runs on that object rather than on this
			// background.
			ExecuteEvents.Execute<ICoroutineEventHandler>(BaseController.Instance.gameObject, null, (controller, edata) =>
			{
				controller.OnStartCoroutineFromController(coroutine);
			});
		}

		/// <summary>
		/// Empty hooks in the base; subclasses that have an opening or effects override them.
		/// </summary>
		public virtual void DisableOpening(bool disable){

		}

		public virtual void PlayOpening(Action callback = null){

		}

		public virtual void BigOff(){

		}

		public virtual void EffectOff(){

		}

		public virtual void ObjectOff(){

		}
	}
}
