/*
 * Help list button that shows a help entry's title and, in Execute, passes that entry to the
 * controller's OnHelpItemButtonClick. Init must run before Execute so that helpMstModel is set.
 */
using Alice.Model.Help;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler;
using Alice.EventHandler.Help;

namespace Alice.View.Help
{
    public class HelpItem : BaseButton<IHelpItemButtonEventHandler>
    {
        [SerializeField] private Text helpItemTitle;

        public HelpMstModel helpMstModel;

        public void Init(HelpMstModel helpMstModel)
        {
            this.helpMstModel = helpMstModel;
            this.helpItemTitle.text = helpMstModel.Title;
        }

        public override void Execute(IHelpItemButtonEventHandler controller)
        {
            controller.OnHelpItemButtonClick(helpMstModel);
        }
    }
}
