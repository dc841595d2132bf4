/*
 * Button whose Execute passes the enclosing popup, the battle-log popup given to Init and the
 * extract type given to SetExtract to the handler's OnExtractPage.
 */
using Alice.EventHandler.GvgOutBattle;
using Alice.View.Common;
using Alice.View.GvgResult;

namespace Alice.View.GvgOutBattle
{
    public class GvgOutBattleSetExtractButton : BaseButton<IGvgOutBattleResultEventHandler>
    {
        PopupView popupView;

        GvgBattleLogPopupView gvgBattleLogPopup;

        /// <summary>
        /// Stays 0 until SetExtract is called.
        /// </summary>
        int type;

        public void Init(GvgBattleLogPopupView gvgBattleLogPopup)
        {
            this.gvgBattleLogPopup = gvgBattleLogPopup;
        }

        public void SetExtract(int type)
        {
            this.type = type;
        }

        void Awake()
        {
            // GetComponentInParent checks this object first and then its ancestors; it gives null
            // when none of them has a PopupView.
            popupView = GetComponentInParent<PopupView>();
        }

        public override void Execute(IGvgOutBattleResultEventHandler controller)
        {
            controller.OnExtractPage(popupView, gvgBattleLogPopup, type);
        }
    }
}
