/*
 * Downloads a JSON network configuration and builds MultiLine URL lists from it for the game
 * server, resource host, chat, gvg and quest services. The single instance registers in Awake, and
 * Start, or a later init call with the login host selector's URLs, runs a coroutine that fetches
 * the config from the current config URL. A stalled transfer or a request error marks that URL as
 * failed and retries on the next line after three seconds, until a fetch succeeds. On success it
 * copies flags into AppConfig, passes the "a" list to AppProtector.Validate, creates the five
 * MultiLine objects, sets LoadedNetConfig and notifies the login menu controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using AGMiniJSON;

namespace AG.Net
{
    /// <summary>
    /// 网络相关工具类
    /// </summary>
    public class NetHelper : MonoBehaviour
    {

        [SerializeField]
        public string[] netConfigUrlArr;

        private MultiLine netConfigMultiLine;

        private static NetHelper _instance;

        private MultiLine gameServerMulitLine;

        private MultiLine resMultiLine;

        private MultiLine chatMultiLine;

        private MultiLine gvgMultiLine;

        private MultiLine questMultiLine;

        private bool _loadedNetConfig;

        private float _timeout = 30f;
        /// <summary>
        /// A second NetHelper throws here instead of replacing the first. The serialized
        /// netConfigUrlArr must hold at least one URL, or the MultiLine constructor throws.
        /// </summary>
        private void Awake()
        {
            if (_instance != null)
            {
                throw new Exception("NetHelper must be signleton");
            }

            _instance = this;

            netConfigMultiLine = new MultiLine(30, false, netConfigUrlArr);
        }

        public void init()
        {
            // Replaces the config URL list, which also resets its error counts, and then restarts
            // the fetch.
            netConfigMultiLine = new MultiLine(30, false, Alice.Controller.Login.LoginHostSelectorController.netConfigUrlArr);
            RequestNetConfig();
        }

        private void Start()
        {            
            RequestNetConfig();
        }

        /// <summary>
        /// 默认超时
        /// </summary>
        public float Timeout
        {
            get
            {
                return _timeout;
            }
        }

        public static NetHelper Instance
        {
            get { return _instance; }
        }

        public MultiLine GameServerMulitLine
        {
            get
            {
                return gameServerMulitLine;
            }
        }

        public MultiLine ResMultiLine
        {
            get
            {
                return resMultiLine;
            }
        }

        public MultiLine ChatMultiLine
        {
            get
            {
                return chatMultiLine;
            }
        }

        public MultiLine GvgMultiLine
        {
            get
            {
                return gvgMultiLine;
            }
        }

        public MultiLine QuestMultiLine
        {
            get
            {
                return questMultiLine;
            }
        }

        public bool LoadedNetConfig
        {
            get
            {
                return _loadedNetConfig;
            }
        }

        private void RequestNetConfig()
        {
            // Stopping by name before starting keeps at most one fetch running. StopCoroutine with
            // a string only stops coroutines started by name, so both calls use the string form.
            StopCoroutine("RequestNetConfigCoroutine");
            StartCoroutine("RequestNetConfigCoroutine");
        }


        private IEnumerator RequestNetConfigCoroutine()
        {
            UnityWebRequest webRequest = UnityWebRequest.Get(netConfigMultiLine.Url);
            webRequest.Send();

            // The progress values start as NaN, which never equals a real progress value, so the
            // first frame always records a baseline time.
            float downloadProgress = float.NaN, uploadProgress = float.NaN;
            float lastProgressTime = Time.realtimeSinceStartup;
            bool hasError = false;
            while (!webRequest.isDone)
            {
                // 超过超时时长没有进度, 即超时
                if (downloadProgress == webRequest.downloadProgress && uploadProgress == webRequest.uploadProgress)
                {
                    // The timeout counts from the last change in either progress value, not from
                    // the start. With _timeout at 30, a transfer that moves every few seconds
                    // never times out, while one idle for over 30 seconds does.
                    if (Time.realtimeSinceStartup - lastProgressTime > _timeout)
                    {
                        Debug.LogError("time out error");
                        hasError = true;
                        break;
                    }
                }
                else
                {
                    lastProgressTime = Time.realtimeSinceStartup;
                    downloadProgress = webRequest.downloadProgress;
                    uploadProgress = webRequest.uploadProgress;
                }
                yield return null;
            }

            if (!string.IsNullOrEmpty(webRequest.error))
            {
                hasError = true;
            }

            if (hasError)
            {
                webRequest.Dispose();
                webRequest = null;
                // Marks the current URL as failed, so the retry after the delay uses the line with
                // the fewest errors.
                netConfigMultiLine.Error();
                yield return new WaitForSeconds(3f);
                RequestNetConfig();
                yield break;
            }


            Dictionary<string, object> configDic = Json.Deserialize(webRequest.downloadHandler.text) as Dictionary<string, object>;

            // Read before configDic is reassigned to the "list" entry below; its keys match those
            // used for each service's URL list.
            Dictionary<string, object> timeoutDic = configDic["timeout"] as Dictionary<string, object>;
            if (configDic.ContainsKey("ts"))
            {
                // Each flag is true only when its value parses to 1; any other integer gives
                // false, and a non-integer value makes int.Parse throw.
                Alice.Config.AppConfig.ts = int.Parse(configDic["ts"].ToString()) == 1;
            }
            if (configDic.ContainsKey("cf"))
            {
                Alice.Config.AppConfig.fixCard = int.Parse(configDic["cf"].ToString()) == 1;
            }
            if (configDic.ContainsKey("cfq"))
            {
                Alice.Config.AppConfig.fixCardQuest = int.Parse(configDic["cfq"].ToString()) == 1;
            }
            if (configDic.ContainsKey("cauce"))
            {
                Alice.Config.AppConfig.careAllUseCardError = int.Parse(configDic["cauce"].ToString()) == 1;
            }
            if (configDic.ContainsKey("rcoi"))
            {
                Alice.Config.AppConfig.refreshCardOnIdle = int.Parse(configDic["rcoi"].ToString());
            }


            string[] deviceIdArr = GetStrArrFromJson(configDic, "a");

            AppProtector.Validate(new List<string>(deviceIdArr));

            // From here configDic refers to the "list" object, whose arrays hold the URLs for each
            // service.
            configDic = configDic["list"] as Dictionary<string, object>;


            // Server and resource lists keep their configured order, while chat, gvg and quest
            // start from a random rotation. A key missing from "list" yields an empty array, and
            // the MultiLine constructor then throws.
            gameServerMulitLine = new MultiLine(float.Parse(timeoutDic["ser"].ToString()), false, GetStrArrFromJson(configDic, "ser"));
            resMultiLine = new MultiLine(float.Parse(timeoutDic["cdn"].ToString()), false, GetStrArrFromJson(configDic, "cdn"));
            chatMultiLine = new MultiLine(float.Parse(timeoutDic["chat"].ToString()), true, GetStrArrFromJson(configDic, "chat"));
            gvgMultiLine = new MultiLine(float.Parse(timeoutDic["gvg"].ToString()), true, GetStrArrFromJson(configDic, "gvg"));
            questMultiLine = new MultiLine(float.Parse(timeoutDic["quest"].ToString()), true, GetStrArrFromJson(configDic, "quest"));

            // Set only after all five lists exist, so a true LoadedNetConfig means they can be
            // read.
            _loadedNetConfig = true;

            (Alice.Controller.Common.BaseController.Instance as Alice.Controller.Login.LoginMenuController).onMulitLineLoaded();
        }

        private string[] GetStrArrFromJson(Dictionary<string, object> configDic, string mark)
        {
            if (configDic.ContainsKey(mark))
            {
                // Each element goes through ToString, so numbers in the JSON array come out as
                // their text form.
                List<object> list = configDic[mark] as List<object>;
                string[] arr = new string[list.Count];
                for (int i = 0, count = list.Count; i < count; i++)
                {
                    arr[i] = list[i].ToString();
                }
                return arr;
            }
            else
            {
                // A missing key gives an empty array rather than null.
                return new string[] { };
            }
        }
    }
}
