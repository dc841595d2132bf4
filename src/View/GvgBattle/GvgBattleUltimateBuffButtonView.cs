/*
 * Button that shows an ultimate-skill icon; a click asks the UI controller to open the skill
 * detail with the stored art id, the icon sprite and the buff flag. Press, Update and the
 * direct-execute hooks do nothing.
 */
using UnityEngine;
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
	public class GvgBattleUltimateBuffButtonView : BaseButton<IGvgBattleUiEventHandler, IGvgBattleUiEventHandler>
    {
        [SerializeField]
        private GameObject cardSelected;

        public Image summonImage;
        
        private int artMstId;

        public bool isBuff;

        /// <summary>
        /// Must be called before any click, since ExecuteClick sends this id; until then it is 0.
        /// </summary>
        public void SetId(int artMstId)
        {
            this.artMstId = artMstId;
        }

        private void Update()
        {
        }

        public override void ExecuteClick(IGvgBattleUiEventHandler controller)
        {
            controller.OnShowUltimateSkillDetail(artMstId, summonImage.sprite, isBuff);
        }

        public override void ExecutePress(IGvgBattleUiEventHandler controller)
        {
        }

		public void DirectExecuteStart()
		{
		}

		public void DirectExecuteEnd()
		{
		}
	}
}
