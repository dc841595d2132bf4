/*
 * Removes an effect object after a delay or on demand. If a GvgBattle EffectManager has been set
 * through SetPooling, removal hands the object back through HideEffect; otherwise the GameObject
 * is destroyed. The delayed path is a coroutine started from Start when selfcheck is set, or from
 * autoDestroy, and DeleteObject stops it before removing.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Aries;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Common;
using Alice.Manager.GvgBattle;
using Alice.Config;
using Alice.Config.Card;
using Alice.Config.Battle;
using Alice.Config.GvgBattle;
using Alice.Model;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.View;
using Alice.View.Common;
using Alice.View.Friend;
using Alice.View.Card;
using Alice.View.Quest;
using Alice.View.QuestBattle;

namespace Alice.View.Common {
	public class EffectDel : MonoBehaviour {

		/// <summary>
		/// エフェクト終了時に削除するオブジェクト
		/// </summary>
		public UnityEngine.Transform target;
		/// <summary>
		/// 後何秒で消すか
		/// </summary>
		public float timerForDelLim=0.0f;
		/// <summary>
		/// When true, Start begins the timed removal using timerForDelLim as it stands at that
		/// moment.
		/// </summary>
		public bool selfcheck=false;
		private Manager.GvgBattle.EffectManager effectManager;



		UnityEngine.Coroutine selfDelete;
		void Start()
		{
				if (selfcheck) selfDelete = StartCoroutine(DeleteSelfSequence());
		}

		/// <summary>
		/// オブジェクトを削除 
		/// </summary>
		public void DeleteObject()
		{
			if (selfDelete != null) { 
				StopCoroutine(selfDelete);
			}
			if (effectManager != null)
			{
				effectManager.HideEffect(gameObject);
			}
			else
			{
				Destroy(gameObject);
			}
		}

		public void SetPooling(Manager.GvgBattle.EffectManager effectManager)
		{
			this.effectManager = effectManager;
		}

		private IEnumerator DeleteSelfSequence()
		{
			yield return new WaitForSeconds(timerForDelLim);
			if (effectManager != null) {
				effectManager.HideEffect(gameObject);
			} else {
				Destroy (gameObject);
			}
		}
		
		public void autoDestroy(float sec)
		{
				timerForDelLim = sec;
				// selfDelete holds only the latest coroutine, so DeleteObject can stop only that
				// one.
				selfDelete = StartCoroutine (DeleteSelfSequence ());
		}
	}
}
