/*
 * Popup button that also passes an integer id, set through SetId, along with the popup name to
 * OnShowPopup.
 */
using Alice.EventHandler.Common;
using UnityEngine;

namespace Alice.View.Common
{
    public class ShowPagePopupWithIdButton : BaseButton<IPopupShowEventHandler>
    {
        [SerializeField]
        protected string pagePopUpName;

        private int id;

        public void SetPagePopUpName(string _popupName)
        {
            pagePopUpName = _popupName;
        }

        public int Id
        {
            get
            {
                return id;
            }
        }

        public void SetId(int id)
        {
            this.id = id;
        }

        public override void Execute(IPopupShowEventHandler controller)
        {
            // There is no interactable check here, and id is 0 unless SetId has been called.
            controller.OnShowPopup(pagePopUpName, id);
        }
    }
}
