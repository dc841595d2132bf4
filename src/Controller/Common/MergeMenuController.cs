/*
 * Opens a simple menu screen: Start raises the transition mask, plays the common BGM, sets a fixed
 * title and then starts the in-transition after the frame ends.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Alice.Config;
using Alice.EventHandler.Card;
using Alice.ControllerExtension.Card;
using Alice.Model.Card;
using Alice.Model.User;
using Alice.View.Card;
using Alice.ControllerExtension.Tutorial;
using Alice.Controller.Card;
using Alice.View.Common;
using Alice.Controller.Collection;
using Alice.Model.Tutorial;
using RenvaNix;
using Alice.Manager.Bgm;
using Alice.EventHandler.CardMerge;
using Alice.View.Quest;
using Alice.Model.Mst;
using Alice.Model.Collection;

namespace Alice.Controller.Common
{
    public class MergeMenuController : BaseController
    {
        [SerializeField] private Text titleText = null;

        /// <summary>
        /// Start triggers the in-transition itself after setup.
        /// </summary>
        protected override bool IsAutoTransition { get { return false; } }
        

        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            BgmManager.PlayCommon();
            Initialize();
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();
        }

        /// <summary>
        /// Public and called from Start; it only writes the fixed title, so calling it again
        /// changes nothing else.
        /// </summary>
        public void Initialize()
        {
            titleText.text = "強化・售出";
        }
    }
}
