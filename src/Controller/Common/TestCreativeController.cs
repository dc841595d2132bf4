/*
 * Sets up a test page. Awake may start the page's transition-in animation, then starts a coroutine
 * that loads the Common scene additively if it is not loaded yet and waits for it. The coroutine
 * then shows or hides the shared header and footer canvases according to the overridable
 * IsViewHeader and IsViewFooter flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Alice.Config;
using Alice.View.Common.Footer;
using Alice.View.Common.Header;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using System.Collections;
using Alice.Controller.Common;
using Alice.View.Common;

namespace Alice.Controller.Common {
	/// <summary>
	/// Template
	/// </summary>
	public class TestCreativeController : MonoBehaviour {

		[SerializeField]
		bool isWaitTransition;
		[SerializeField]
		protected GameObject pageParts;
		[SerializeField]
		protected GameObject popupParts;

		protected virtual bool IsViewHeader{
			get {
				return true;
			}
		}
		protected virtual bool IsViewFooter{
			get {
				return true;
			}

		}
		protected virtual bool IsShowTouchParticle{
			get {
				return true;
			}
		}

		protected virtual void Awake() {
			// When isWaitTransition is set, the animation is not started here and needs a separate
			// StartTransitionAnimation call.
			if(!isWaitTransition){
				if(pageParts!=null && pageParts.GetComponent<Animator>()!=null){
					StartTransitionAnimation();
				}
			}
			StartCoroutine(LoadCommonScene());
		}

		protected void StartTransitionAnimation(){
			pageParts.GetComponent<Animator>().SetBool("TransitionIn",true);
		}

		/// <summary>
		/// For Test use
		/// </summary>
		/// <returns></returns>
		public IEnumerator LoadCommonScene() {
			yield return null;
			// Loading only when the scene is absent avoids adding a second copy of Common.
			if(!SceneManager.GetSceneByName(AppDefine.SceneType.Common.ToString()).isLoaded){
				SceneManager.LoadScene(AppDefine.SceneType.Common.ToString(), LoadSceneMode.Additive);
			}
			yield return new WaitUntil(()=> SceneManager.GetSceneByName(AppDefine.SceneType.Common.ToString()).isLoaded);
		
			// 挿入した後に設定
			SingletonMonoBehaviour<HeaderCanvas>.Instance.SetActive(IsViewHeader);
			SingletonMonoBehaviour<FooterCanvas>.Instance.SetActive(IsViewFooter);
		}
	}
}
