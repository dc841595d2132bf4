/*
 * Keeps one token on a child of the root object and persists it in PlayerPrefs as text. GetToken
 * starts a coroutine that reuses the stored token while it is unexpired. Otherwise the coroutine
 * fetches a new one through STTokenAPI and waits for it. In both cases it then gives the caller
 * the token's string form.
 */
using UnityEngine;
using System.Collections;
using Aries.Common;

namespace Aries.Akamai
{
	public class STTokenManager : MonoBehaviour
	{
		public static STTokenManager Instance;

		private string _tokenKey = "akamai-shorttime-token";
		private STToken _token;
	
		static STTokenManager ()
		{
			var rootGo = AriesRootObject.Instance ().gameObject;
			var childName = "akamai-shorttime-token";
			var goChild = rootGo.transform.FindChild (childName);
			// Instance is set only when this code creates the child.
			if (!goChild) {
				var go = new GameObject (childName);
				Instance = go.AddComponent<STTokenManager> ();
				go.transform.SetParent (rootGo.transform);
			}
		}

		public static void GetToken (System.Action<string> onSuccess)
		{
			if (Instance) {
				Instance.StartCoroutine (Instance.GetTokenRoutine (onSuccess));
			}
		}

		public STToken Token {
			get
			{
				if(_token == null)
				{
					if (PlayerPrefs.HasKey (_tokenKey)) {
						_token = STToken.Parse (PlayerPrefs.GetString (_tokenKey));
					}
				}
				return _token;
			}

			set {
				this._token = value;
				if (this._token == null) {
					PlayerPrefs.DeleteKey(_tokenKey);
				} else {
					PlayerPrefs.SetString (this._tokenKey, this._token.ToString ());
				}
			}
		}

		private IEnumerator GetTokenRoutine (System.Action<string> onSuccess)
		{
			if (this.Token == null || this.Token.IsExpired()) {
				// Clearing the token first deletes the stored key, so the wait below ends only
				// when the new token arrives.
				this.Token = null;
				STTokenAPI.CreateToken (delegate(string token) {
					this.Token = STToken.Parse(token);
				});
				// wait until Token is not null
				yield return new WaitUntil(() => this.Token != null);
			}
			onSuccess(this.Token.ToString ());
		}
	}
}
