/*
 * Popup that lets the player pick one of two currencies and records the pick in a static field,
 * which other code reads after the OK button's action runs. Show wires the OK action and both
 * currency buttons. Hide removes those listeners so the next Show does not stack extra ones on the
 * same buttons.
 */
using Alice.Controller.Common;
using System;
using UnityEngine;
using Alice.View.Common;
using UnityEngine.UI;

namespace SELVARIA.Controller
{
    public class AGSelectCurrencyPopupView : PopupView
    {
        [SerializeField]
        private Sprite img1;
        [SerializeField]
        private Sprite img2;

        [SerializeField]
        private Button btHk;
        [SerializeField]
        private Button btTw;
        [SerializeField]
        private HidePagePopupButton okBtn;

        public class InitData
        {
            public System.Action okAct;

            public InitData(Action okAct = null)
            {
                this.okAct = okAct;
            }
        }
        /// <summary>
        /// Stays -1 until a currency button is clicked, and neither Show nor Hide resets it, so the
        /// last pick carries over to the next time the popup opens.
        /// </summary>
        public static int selectType = -1;//1 台幣 ; 2 港幣

        public override void Show<T>(Transform container, T data, Action action)
        {
            if (data == null)
            {
                return;
            }
            InitData values = data as InitData;

            // The OK action is attached only when one was given and the button is assigned;
            // otherwise OK does nothing extra.
            if (values.okAct != null && okBtn != null)
            {
                okBtn.SetAction(values.okAct);
            }
            btHk.onClick.AddListener(() => { onButtonClick(btHk); });
            btTw.onClick.AddListener(() => { onButtonClick(btTw); });
            // Image components are cached here because onButtonClick swaps their sprites on every
            // click.
            imgHk = btHk.GetComponent<Image>();
            imgTw = btTw.GetComponent<Image>();
            base.Show(container, data, action);
        }

        public override void Hide(Action action)
        {
            btHk.onClick.RemoveAllListeners();
            btTw.onClick.RemoveAllListeners();
            base.Hide(action);
        }

        Image imgTw, imgHk;
        void onButtonClick(Button bt)
        {
            // Both buttons get img2 first, and then only the clicked one is switched to img1, so
            // exactly one button looks selected.
            imgTw.sprite = imgHk.sprite = img2;
            if (bt == btHk)
            {
                imgHk.sprite = img1;
                selectType = 2;
            }
            else if (bt == btTw)
            {
                imgTw.sprite = img1;
                selectType = 1;
            }
        }
    }
}
