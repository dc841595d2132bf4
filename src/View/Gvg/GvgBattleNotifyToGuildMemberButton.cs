/*
 * A button that asks the battle UI handler to notify guild members, then ignores further presses
 * for two seconds. Execute starts the cool time and Update counts it down with Time.deltaTime,
 * reopening the button once it reaches zero.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using Alice.View.Guild;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Net.Http.Guild;
using Aries.Http;
using Alice.Controller.Common;
using Aries.Common;
using Alice.EventHandler.Common;

namespace Alice.View.Gvg
{
    public class GvgBattleNotifyToGuildMemberButton : BaseButton<IGvgBattleUiEventHandler>
    {

		private const float delayTime= 2.0f;

		private float coolTime = 0;
		private bool useCheck = false;


		void Update ()
		{
			if (this.coolTime > 0)
			{
				this.coolTime -= Time.deltaTime;
				this.useCheck = true;
				// Clamping to zero means the next press starts from exactly delayTime; e.g. 0.01
				// left minus a 0.016 frame gives -0.006, which is reset to 0.
				if (this.coolTime <= 0)
				{
					this.coolTime = 0;
					this.useCheck = false;
				}
			}
				
		}

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
			
			if (!this.GetComponent<Button>().interactable) return;

			if (this.useCheck) return;

			
			this.useCheck = true;
			this.coolTime = delayTime;

			controller.OnNotifyToGuildMember();
			
        }

    }
}
