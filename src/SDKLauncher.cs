/*
 * Initializes Bugly and SDKMgr on Awake, logging out of a previous session first, and keeps its
 * object across scene loads.
 */
using UnityEngine;


class SDKLauncher : MonoBehaviour
{
		void Awake ()
		{
				BuglyInit.Init();
				if(SDKMgr.sdkInited){
					SDKMgr.Instance.Logout();	
				}
				SDKMgr.Instance.init (gameObject);

				DontDestroyOnLoad (gameObject);
		}
}
