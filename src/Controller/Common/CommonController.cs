/*
 * Runs scene transitions for the common scene. OnTransitionSceneStart starts a coroutine that
 * first waits for the base transition. It then hides every footer current-location marker, shows
 * every normal footer button, and calls the optional callback. Instance locates the controller in
 * the scene on first use and caches it.
 */
using UnityEngine;
using System.Collections;
using System;
using Alice.Config;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;

namespace Alice.Controller.Common {

	/// <summary>
	/// Commonコントローラ.
	/// </summary>
	public class CommonController : BaseController {

		/// <summary>
		/// フッターボタンオブジェクト.
		/// </summary>
		[SerializeField]
		GameObject[] footerButtonObjs;

		/// <summary>
		/// フッター現在地ボタンオブジェクト.
		/// </summary>
		[SerializeField]
		GameObject[] footerCurrentButtonObjs;

        #region Singleton

        private static CommonController instance;

		public static CommonController Instance {
			get {
				if( instance == null ){
					// This local shadows the static field. The field is set only when a controller
					// was found, so a null result is searched for again on the next access.
					CommonController instance = FindObjectOfType(typeof(CommonController)) as CommonController;
					if( instance != null ){ CommonController.instance = instance;}
				}
				return CommonController.instance;
			}
		}
		#endregion Singleton



		public override void OnTransitionSceneStart(string sceneName, bool isAdditive, Action act)
		{
			StartCoroutine( TransitionSequence(sceneName, isAdditive, act) );
		}


		/// <summary>
		/// シーン遷移シーケンス.
		/// </summary>
		/// <param name="sceneName">シーン名.</param>
		protected IEnumerator TransitionSequence(string sceneName, bool isAdditive = false, Action act = null, float time = 0.25f)
		{
			yield return base.TransitionSequence(sceneName, isAdditive, time);

			// フッター.
			footerCurrentButtonObjs.ForEach( t => t.SetActive(false) );
			footerButtonObjs.ForEach       ( t => t.SetActive(true) );
			
			if(act != null) act();
		}

	}
}
