using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.Museum;
using Alice.View.Museum;

namespace Alice.Controller.Museum
{
    /// <summary>
    /// 博物館トップ.
    /// </summary>
    public class MuseumTopController : BaseController, IMuseumTopEventHandler
    {
        /// <summary>
        /// The back type is set before base.Awake runs, as in the library menu, so the museum
        /// background is kept.
        /// </summary>
        protected override void Awake () {
            ViewBackType = BaseController.BackType.Museum;
            base.Awake ();
        }

        #region イベント処理

        public void OnMuseumTopButton(MuseumTopButton.Type type)
        {
            // Only the main story names a scene: the library menu, whose back leads here. The
            // other types make no transition.
            switch (type)
            {
                case MuseumTopButton.Type.MainStory:
                    OnTransitionSceneStart(AppDefine.SceneType.MuseumLibraryMenu, true);
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
