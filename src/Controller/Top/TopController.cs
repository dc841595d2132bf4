/*
 * Top screen controller that starts the common BGM and shows the scroll object on start, and
 * fetches GVG battle info before moving to the GVG battle scene.
 */
using Alice.Config;
using Aries.Http;
using Alice.View.Common.Popup;
using Alice.Controller.Common;
using Alice.Data.Card;
using Alice.Data.Coin;
using Alice.Data.Mission;
using Alice.Data.User;
using Alice.EventHandler.Common;
using Alice.Manager.Bgm;
using Alice.Model.Mst;
using Alice.Model.User;
using Alice.Net.Http.GvgBattle;
using Alice.Net.Http.Shop;
using UnityEngine;

namespace Alice.Controller.Top
{
    /// <summary>
    /// Topコントローラ
    /// </summary>
    public class TopController : BaseController
    {
        [SerializeField]
        private GameObject scrollObj;

        /// <summary>
        /// GVG対戦シーンに遷移する場合はgvgBattleGetInfoをAPI叩いてからoverride
        /// </summary>
        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            if (sceneName == AppDefine.SceneType.GvgBattleController.ToString())
            {
                // The base transition runs only in the success callback, so a failed info request
                // goes to OnShowErrorPopup and no transition starts here.
                GvgBattleApi.GetInfo(delegate
                {
                    base.OnTransitionSceneStart(AppDefine.SceneType.GvgBattleController.ToString(), isAdditive);
                }, OnShowErrorPopup);
            }
            else
            {
                base.OnTransitionSceneStart(sceneName, isAdditive);
            }
        }

        private void Start()
        {
            BgmManager.PlayCommon();
            scrollObj.SetActive(true);
        }

        public void OnMyPageButtonClicked()
        {
            // Passes false for isAdditive, unlike the default of true.
            OnTransitionSceneStart(AppDefine.SceneType.Mypage.ToString(), false);
        }

        public void OnQuestButtonClicked(int questStageMstId)
        {
        }
    }
}
