/*
 * Fills one row of the title list. SetUI shows the name, toggles the selected icon and the set or
 * reset button by IsSet, and hands the visible button the title's id. SetObjectView renders the
 * title image separately.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.User;
using Alice.View.Common;

namespace Alice.View.Profile
{
    public class UserTitleSelectView : MonoBehaviour
    {
        [SerializeField] private Text userTitleNameText;
        [SerializeField] private GameObject userTitleSelectedIcon;
        [SerializeField] private GameObject userTitleSetButton;
        [SerializeField] private GameObject userTitleResetButton;
        [SerializeField] private ObjectPartView objectPartView;

        public ObjectPartView ObjectPartView
        {
            get { return this.objectPartView; }
        }

        public void SetObjectView(UserTitleModel userTitleModel)
        {
            this.objectPartView.SetData((int) ObjectPartView.ObjectTypeEnum.UserTitle, userTitleModel.UserTitleMstModel.UserTitleMstId, 0);
            this.objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
        }

        public void SetUI(UserTitleModel userTitleModel)
        {
            this.userTitleNameText.text = userTitleModel.UserTitleMstModel.Name;
            // The selected icon and the reset button follow IsSet while the set button takes its
            // inverse, so exactly one of the two buttons is active.
            this.userTitleSelectedIcon.SetActive(userTitleModel.IsSet);
            this.userTitleResetButton.SetActive(userTitleModel.IsSet);
            this.userTitleSetButton.SetActive(!userTitleModel.IsSet);

            // The button component is taken from whichever button object was just activated. Both
            // objects therefore need a UserSelectTitleConfirmPopupButton, or Set is called on
            // null.
            UserSelectTitleConfirmPopupButton btn = null;
            if (userTitleModel.IsSet)
            {
                btn = this.userTitleResetButton.GetComponent<UserSelectTitleConfirmPopupButton>();
            }
            else
            {
                btn = this.userTitleSetButton.GetComponent<UserSelectTitleConfirmPopupButton>();
            }
                
            btn.Set(userTitleModel.UserTitleMstModel.UserTitleMstId);
        }
    }
}
