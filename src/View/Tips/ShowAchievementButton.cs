/*
 * Button that forwards its press to the achievement handler's OnShowAchievementButton.
 */
using UnityEngine;
using Alice.EventHandler.Tips;
using Alice.View.Common;
using Alice.Model.Mst;

namespace Alice.View.Tips
{
    public class ShowAchievementButton : BaseButton<IShowAchievementEventHandler>
    {
        public override void Execute(IShowAchievementEventHandler controller)
        {
            // 実績ボタン押下
            controller.OnShowAchievementButton();
        }
    }
}
