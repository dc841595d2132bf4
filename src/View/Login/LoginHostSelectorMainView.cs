/*
 * Builds the host selection list and tracks the chosen domain URL and the UUID. Create
 * instantiates the prefab. Callers then chain SetUUID and SetSelectedUrl and add heading and URL
 * rows. Clicking a URL row updates selectedDomainUrl, which GetSelectedDomainUrl returns. Each new
 * row is cloned under hostList and named from a shared counter.
 */
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Core.Common;

namespace Alice.View.Login
{
    public class LoginHostSelectorMainView : SingletonMonoBehaviour<LoginHostSelectorMainView>
    {
        [SerializeField]
		private GameObject hostList;

        [SerializeField]
		private GameObject hostListHeadingPrefab;

        [SerializeField]
		private GameObject hostListUrlPrefab;

        [SerializeField]
        private InputField uuidInputField;

        /// <summary>
        /// Shared by headings and URLs, so row names follow creation order across both kinds.
        /// </summary>
        private int itemCount = 0;

        private string selectedDomainUrl;

        public static LoginHostSelectorMainView Create()
        {
            GameObject loginHostSelectorMainViewResource = Resources.Load("Prefab/Alice/Login/LoginHostSelectorMainView") as GameObject;
            GameObject loginHostSelectorMainView = Instantiate(loginHostSelectorMainViewResource, Vector3.zero, Quaternion.identity);
            return loginHostSelectorMainView.GetComponent<LoginHostSelectorMainView>();
        }

        public LoginHostSelectorMainView SetUUID(string uuid)
        {
            this.uuidInputField.text = uuid;
            return this;
        }

        public LoginHostSelectorMainView SetSelectedUrl(string domainUrl)
        {
            this.selectedDomainUrl = domainUrl;
            return this;
        }

        public string GetUuid()
        {
            return this.uuidInputField.text;
        }

        public string GetSelectedDomainUrl()
        {
            return this.selectedDomainUrl;
        }

        public void CreateHeadingItem(string headingName)
        {
            // Post-increment with three-digit padding: the first row is "000", the eighth "007".
            var itemName = (itemCount++).ToString("000");
            var item = AddChild(itemName, hostList, hostListHeadingPrefab);

            item.SetActive(true);

            var label = item.transform.GetComponentInChildren<Text>();
            label.text = headingName;
        }

        public void CreateURLItem(string url)
        {
            var itemName = (itemCount++).ToString("000");
            var item = AddChild(itemName, hostList, hostListUrlPrefab);

            var toggle= item.GetComponent<Toggle>();
            if (toggle != null)
            {
                // Any value change forces the toggle back on and records this row's url, so
                // clicking a row never leaves it off.
                toggle.onValueChanged.AddListener(delegate(bool isOn)
                {
                    item.GetComponent<Toggle>().isOn = true;
                    item.GetComponent<Toggle>().Select();

                    this.selectedDomainUrl = url;
                });
            }

            item.SetActive(true);

            var label = item.GetComponentInChildren<Text>();
            label.text = url;

            // Compares with the URL set before this call, so SetSelectedUrl must come before the
            // rows are built; set after the listener is attached, so a change made here also runs
            // it.
            toggle.isOn = url == this.selectedDomainUrl;
        }

        private GameObject AddChild(string name, GameObject parent, GameObject prefab)
        {
            var go = AddChild(parent, prefab);
            go.name = name;

            return go;
        }

        private GameObject AddChild(GameObject parent, GameObject prefab)
        {
            var parentTransform = parent.transform;
            // Spawned at the parent's world position and rotation, then reparented keeping that
            // world position, with scale reset to one.
            var go = Instantiate(prefab, parentTransform.position, parentTransform.rotation);
            if (go == null || parent == null)
            {
                return go;
            }

            var transform = go.transform;
            transform.SetParent(parentTransform);
            transform.localScale = Vector3.one;
            // The row takes on the parent's layer.
            go.layer = parent.layer;

            return go;
        }
    }
}
