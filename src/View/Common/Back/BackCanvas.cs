/*
 * Switches the canvas between background setups selected by a BaseController.BackType value,
 * keeping at most one loaded background instance alive at a time. Init first cancels any asset
 * bundle load still running, turns the canvas off for None, and calls CleanBackground to destroy
 * every cached instance except the one for the requested type. It then loads the requested
 * background either synchronously from Resources or asynchronously from an asset bundle through
 * AssetLoader. Bundle-loaded instances also pass through ReplaceShader. The eight cached fields
 * and loadCoroutine are the state shared by these calls.
 */
using System;
using UnityEngine;
using Aries.Common;
using Alice.Controller.Common;
using RenvaNix.AssetBundles;
using RenvaNix.Core.Common;
using Alice.View.Common.Popup;
namespace Alice.View.Common.Back
{
	public class BackCanvas : BaseCanvas<BackCanvas>
	{
		/// <summary>
		/// Holds the asset bundle load started by the last Init; the next Init stops it, and a
		/// stopped load never instantiates its prefab or calls its finishCallback.
		/// </summary>
		private Coroutine loadCoroutine;

		[SerializeField]
		private GameObject commonBackgroundParts;
		[SerializeField]
		private GameObject blackBackgroundParts;
		[SerializeField]
		private Transform modelRootParent;
		/// <summary>
		/// Each of these eight cached instances is non-null only while its BackType is the current
		/// one; CleanBackground destroys and nulls the others, and the null checks in Init let a
		/// repeated call with the same type reuse the instance instead of loading again.
		/// </summary>
		private GameObject guildBackground;
		private GameObject questCollapseBackground;
		private GameObject questHatredBackGround;
		private GameObject questRealBackGround;
		private GameObject guildBoxGachaBackGround;
		private GameObject museumBackGround;
		private GameObject gvgEventPreliminaryBackGround;
		private GameObject gvgEventUltimateBackGround;

		/// <summary>
		/// Init the specified backType.
		/// </summary>
		/// <param name="backType">Back type.</param>
		public void Init (BaseController.BackType backType, Action finishCallback = null)
		{
			// NoChange touches nothing, not even a load still in progress, and reports completion
			// at once.
			if(backType == BaseController.BackType.NoChange)
			{
				if(finishCallback != null) finishCallback();
				return;
			}

			//ロード中の物があれば中止する
			if (loadCoroutine != null) {
				StopCoroutine (loadCoroutine);
				loadCoroutine = null;
			}

			//Noneならcanvasをオフにする
			this.gameObject.SetActive(!(backType == BaseController.BackType.None));

			//必要無いリソースを削除する
			CleanBackground(backType);

			//タイプごとにパーツのアクティブを切り替える
			switch(backType)
			{
			// CleanBackground has already turned the common parts on and the black parts off, so
			// Default only restates the common state.
			case BaseController.BackType.Default:
				commonBackgroundParts.SetActive(true);
				break;

			// This undoes the common parts that CleanBackground just turned on, so only the black
			// parts remain visible.
			case BaseController.BackType.Black:
				commonBackgroundParts.SetActive(false);
				blackBackgroundParts.SetActive(true);
				break;

			case BaseController.BackType.Guild:
				// The synchronous Resources cases parent the instance to this canvas with
				// worldPositionStays false, so it keeps its prefab-local layout. Of all the types,
				// only NoChange and the three asset bundle types call finishCallback.
				if( guildBackground == null ){
					GameObject prefab = Resources.Load<GameObject>("Prefab/Alice/Guild/GuildBackground");
					guildBackground = GameObject.Instantiate(prefab);
					RectTransform rectTransform = guildBackground.GetComponent<RectTransform>();
					rectTransform.SetParent( this.transform, false );
				}
				break;

			case BaseController.BackType.QuestCollapse:
				if( questCollapseBackground == null ){
					GameObject prefab = Resources.Load<GameObject>("Prefab/Alice/QuestOutBattle/QuestCollapseBackGround");
					questCollapseBackground = GameObject.Instantiate(prefab);
					RectTransform rectTransform = questCollapseBackground.GetComponent<RectTransform>();
					rectTransform.SetParent( this.transform, false );
				}
				break;

			case BaseController.BackType.QuestHatred:
				if( questHatredBackGround == null ){
					GameObject prefab = Resources.Load<GameObject>("Prefab/Alice/QuestOutBattle/QuestHatredBackground");
					questHatredBackGround = GameObject.Instantiate(prefab);
					RectTransform rectTransform = questHatredBackGround.GetComponent<RectTransform>();
					rectTransform.SetParent( this.transform, false );
				}
				break;

			case BaseController.BackType.QuestReal:
				if( questRealBackGround == null ){
					GameObject prefab = Resources.Load<GameObject>("Prefab/Alice/QuestOutBattle/QuestRealBackground");
					questRealBackGround = GameObject.Instantiate(prefab);
					RectTransform rectTransform = questRealBackGround.GetComponent<RectTransform>();
					rectTransform.SetParent( this.transform, false );
				}
				break;

			case BaseController.BackType.GuildBoxGacha:
				if( guildBoxGachaBackGround == null ){
					GameObject prefab = Resources.Load<GameObject>("Prefab/Alice/GuildBoxGacha/GuildBoxGachaBackGround");
					guildBoxGachaBackGround = GameObject.Instantiate(prefab);
					RectTransform rectTransform = guildBoxGachaBackGround.GetComponent<RectTransform>();
					rectTransform.SetParent( this.transform, false );
				}
				break;

			//AssetBundleから取得なのでコールバックでセットする
			case BaseController.BackType.Museum:
				// The museum instance goes under modelRootParent instead of the canvas, and
				// finishCallback runs only when the bundle load completes or when the instance is
				// already cached.
				if( museumBackGround == null ){
					loadCoroutine = StartCoroutine(AriesSingleton<AssetLoader>.Instance.LoadPrefabFromAssetBundle("background_prefab/museum_background", "museum_background", (GameObject res) =>{
						museumBackGround = GameObject.Instantiate(res);
						ReplaceShader( museumBackGround );
						museumBackGround.transform.SetParent( modelRootParent, false );
						if(finishCallback != null) finishCallback();
					}, false, false));
				}else{
					//即座にコールバックを返す
					if(finishCallback != null) finishCallback();
				}
				break;

			case BaseController.BackType.GvgEventPreliminaryBattle:
				// Loaded asynchronously like the museum, but parented to this canvas through its
				// RectTransform like the Resources backgrounds.
				if( gvgEventPreliminaryBackGround == null ){
					loadCoroutine = StartCoroutine(AriesSingleton<AssetLoader>.Instance.LoadPrefabFromAssetBundle("background_prefab/gvg_event_pre_background", "gvg_event_pre_background", (GameObject res) =>{
						gvgEventPreliminaryBackGround = GameObject.Instantiate(res);
						ReplaceShader( gvgEventPreliminaryBackGround );
						RectTransform rectTransform = gvgEventPreliminaryBackGround.GetComponent<RectTransform>();
						rectTransform.SetParent( this.transform, false );
						if(finishCallback != null) finishCallback();
					}, false, false));
				}else{
					//即座にコールバックを返す
					if(finishCallback != null) finishCallback();
				}
				break;

			case BaseController.BackType.GvgEventUltimateBattle:
				if( gvgEventUltimateBackGround == null ){
					loadCoroutine = StartCoroutine(AriesSingleton<AssetLoader>.Instance.LoadPrefabFromAssetBundle("background_prefab/gvg_event_background", "gvg_event_background", (GameObject res) =>{
						gvgEventUltimateBackGround = GameObject.Instantiate(res);
						ReplaceShader( gvgEventUltimateBackGround );
						RectTransform rectTransform = gvgEventUltimateBackGround.GetComponent<RectTransform>();
						rectTransform.SetParent( this.transform, false );
						if(finishCallback != null) finishCallback();
					}, false, false));
				}else{
					//即座にコールバックを返す
					if(finishCallback != null) finishCallback();
				}
				break;
			}
		}

		//必要な物以外を削除する
		private void CleanBackground( BaseController.BackType backType )
		{
			// Only the background matching backType survives. With None, every cached instance is
			// destroyed.
			if( backType != BaseController.BackType.Guild && guildBackground != null ){
				GameObject.Destroy( guildBackground );
				guildBackground = null;
			}

			if( backType != BaseController.BackType.QuestCollapse && questCollapseBackground != null ){
				GameObject.Destroy( questCollapseBackground );
				questCollapseBackground = null;
			}

			if( backType != BaseController.BackType.QuestHatred && questHatredBackGround != null ){
				GameObject.Destroy( questHatredBackGround );
				questHatredBackGround = null;
			}

			if( backType != BaseController.BackType.QuestReal && questRealBackGround != null ){
				GameObject.Destroy( questRealBackGround );
				questRealBackGround = null;
			}

			if( backType != BaseController.BackType.GuildBoxGacha && guildBoxGachaBackGround != null ){
				GameObject.Destroy( guildBoxGachaBackGround );
				guildBoxGachaBackGround = null;
			}

			if( backType != BaseController.BackType.Museum && museumBackGround != null ){
				GameObject.Destroy( museumBackGround );
				museumBackGround = null;
			}

			if( backType != BaseController.BackType.GvgEventPreliminaryBattle && gvgEventPreliminaryBackGround != null ){
				GameObject.Destroy( gvgEventPreliminaryBackGround );
				gvgEventPreliminaryBackGround = null;
			}

			if( backType != BaseController.BackType.GvgEventUltimateBattle && gvgEventUltimateBackGround != null ){
				GameObject.Destroy( gvgEventUltimateBackGround );
				gvgEventUltimateBackGround = null;
			}

			// Part visibility is reset here for every type. The Black case in Init then inverts
			// it.
			blackBackgroundParts.SetActive(false);
			commonBackgroundParts.SetActive(true);
		}

		/// <summary>
		/// CloudGuildのバックグラウンドのOFF
		/// </summary>
		public void HideCloudGuildBackground()
		{
			// Hides rather than destroys, so the instance stays cached. A later Init with Guild
			// finds it non-null and leaves it inactive.
			if( guildBackground != null ){
				guildBackground.SetActive(false);
			}
		}

		// モデルビューワから呼ばれる場合にシェーダーが入らないため差し込んでおく
		void ReplaceShader(GameObject obj)
		{
			// Reading .material gives each renderer its own material instance. The shader on each
			// is then replaced by the one Shader.Find returns for the same name. Only active
			// children are visited, because GetComponentsInChildren excludes inactive ones by
			// default.
			foreach (ParticleSystemRenderer particleSystemRenderer in obj.GetComponentsInChildren<ParticleSystemRenderer>())
			{
				particleSystemRenderer.material.shader = Shader.Find(particleSystemRenderer.material.shader.name);
			}

			foreach (MeshRenderer meshRenderer in obj.GetComponentsInChildren<MeshRenderer>())
			{
				meshRenderer.material.shader = Shader.Find(meshRenderer.material.shader.name);
			}
		}
	}
}
