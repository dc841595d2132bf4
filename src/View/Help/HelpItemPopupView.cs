/*
 * Popup that shows one help entry. Show reads a HelpItemPopupData, stores its HelpMstModel, writes
 * the title and content into the labels, then defers to the base PopupView.Show.
 */
using System;
using Alice.Model.Help;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Help
{
    public class HelpItemPopupView: PopupView
    {
        [SerializeField] private Text helpItemTitle;
        [SerializeField] private Text helpItemContent;
        private HelpMstModel helpMstModel;

        public override void Show<T>(Transform container, T data, Action action)
        {
            // The "as" cast yields null for any other data type, and the next line reads from it,
            // so callers must pass a HelpItemPopupData.
            var helpItemPopupData = data as HelpItemPopupData;
            helpMstModel = helpItemPopupData.helpMstModel;
            helpItemTitle.text = helpMstModel.Title;
            helpItemContent.text = helpMstModel.Content;
            // This passes the same data on to the base Show, whereas the GvG popups call DoShow
            // directly.
            base.Show(container, data, action);
        }
        
        public class HelpItemPopupData
        {
            public HelpMstModel helpMstModel;

            public HelpItemPopupData(HelpMstModel helpMstModel)
            {
                this.helpMstModel = helpMstModel;
            }
        }
    }
}
