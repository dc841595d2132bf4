/*
 * A header button that asks the header handler to react when the guild button is clicked. SetUI
 * fetches mini-tutorial data in a coroutine; if the guild feature is released, the label shows the
 * own guild's name, and otherwise it shows a fixed locked label. SetTapAnimation turns the
 * tutorial tap animation on or off.
 */
using Alice.EventHandler.Header;
using Alice.Model.Guild;
using Aries.Common;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;
using Alice.Model.Tutorial;

namespace Alice.View.Header
{
    public class HeaderGuildButton : BaseButton<IHeaderEventHandler>
    {
        #region メンバー変数

        [SerializeField]
        private Text headerGuildNameButtonText;

        //チュートリアル用に追加
        [SerializeField]
        private GameObject tapAnimation;

        #endregion

        #region メソッド

        /// <summary>
        /// UIの設定。
        /// </summary>
        public void SetUI()
        {
            // 非アクティブ化時のエラー回避処理
            if (gameObject.activeInHierarchy)
            {
                // StartCoroutine cannot run on an inactive object, so when it is inactive the
                // label is left as it was and is not updated.
                StartCoroutine(AriesSingleton<UserMiniTutorialDataModelRepository>.Instance.GetData(
                    miniTutorialModel =>
                    {
                        // 自ギルドを取得
                        GuildModel ownGuildModel = AriesSingleton<GuildModelRepository>.Instance.GetOwn();

                        // Only a released guild feature shows the real guild name.
                        if (miniTutorialModel.HasGuildReleased)
                        {
                            headerGuildNameButtonText.text = ownGuildModel.GuildDataModel.GuildName; // ギルド名
                        }
                        else
                        {
                            // no localize
                            headerGuildNameButtonText.text = "未開放公會";
                        }
                    },
                null));
            }
        }

        public override void Execute(IHeaderEventHandler controller)
        {
            controller.OnHeaderGuildButtonClicked();
        }

        public void SetTapAnimation(bool isActive)
        {
            // Visibility is controlled entirely by the caller; this button never switches the
            // animation by itself.
            tapAnimation.SetActive(isActive);
        }
        #endregion
    }
}
