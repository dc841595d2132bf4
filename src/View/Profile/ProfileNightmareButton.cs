/*
 * Button that tells the profile handler its nightmare button was clicked, passing no data.
 */
using Alice.EventHandler.Profile;
using Alice.View.Common;

namespace Alice.View.Profile
{
    /// <summary>
    /// 悪夢ボタン
    /// </summary>
    public class ProfileNightmareButton : BaseButton<IProfileEventHandler>
    {
        //毎回ボタンを押される時の処理
        public override void Execute(IProfileEventHandler controller)
        {
            controller.OnNightmareButtonClicked();
        }
    }
}
