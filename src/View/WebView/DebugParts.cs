/*
 * SetView instantiates the debug tool prefab as a child of this object, keeping its local
 * transform; OnClickClose stops the uniWebView's UniWebViewEx when that field is set, then
 * destroys the instance.
 */
using UnityEngine;
using Aries.AriesUniWebView;

namespace Alice.View.WebView
{
    public class DebugParts : MonoBehaviour
	{
        [SerializeField] private GameObject debugToolPrefab;

        WebViewParts uniWebView;

        GameObject debugTool;

        public void SetView()
		{
            debugTool = Instantiate(debugToolPrefab);
            debugTool.transform.SetParent(transform, false);
		}

		public void OnClickClose()
		{
            if (uniWebView != null)
            {
                uniWebView.GetComponent<UniWebViewEx>().Stop();
            }
            Destroy(debugTool);
		}
	}
}
