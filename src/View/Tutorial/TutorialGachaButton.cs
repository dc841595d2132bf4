/*
 * Tutorial gacha button that sends a confirm click for its gacha master model to the gacha
 * handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.EventHandler.Gacha;
using Alice.Model.Gacha;
using Alice.View.Common;

namespace Alice.View.Tutorial
{
    public class TutorialGachaButton : BaseButton<IGachaEventHandler>
    {
        [SerializeField]
        GachaMstModel gachaMstModel;

        public void SetMstModel(GachaMstModel gachaMstModel)
        {
            this.gachaMstModel = gachaMstModel;
        }

        public override void Execute(IGachaEventHandler controller)
        {
            // The button stays non-interactable after a click; nothing here turns it back on, so
            // later clicks are ignored until other code does.
            if (!GetComponent<Button>().interactable)
            {
                return;
            }
            //連続で押されないように一時的にボタンを押せなくする
            GetComponent<Button>().interactable = false;
            controller.OnGachaButtonConfirmClick(gachaMstModel, null);
        }
    }
}
