/*
 * Normal attack button that blocks repeat clicks until the cooldown held in coolTime runs out.
 */
using Alice.EventHandler.Common;
using Alice.EventHandler.QuestBattle;
using Alice.Controller.QuestBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestBattle
{
    public class QuestBattleNormalCardButtonView : BaseButton<IQuestBattleUiEventHandler>
    {
        public bool useCheck = false;
        public float coolTime = 0f;

		private void Update()
		{
			if(coolTime > 0)
			{
				coolTime -= Time.deltaTime;
				this.useCheck = true;

				// Example: coolTime 0.5 with 0.2 second frames goes 0.3, 0.1, then below 0, where
				// it is clamped to 0 and clicks open again.
				if (coolTime < 0)
                {
                    coolTime = 0;
                    this.useCheck = false;
                }
			}
		}

        public override void Execute(IQuestBattleUiEventHandler controller)
        {
            if (!this.GetComponent<Button>().interactable
                ||this.useCheck) return;
            this.useCheck = true;
            controller.OnClickUseNormalAttack();
        }
    }

}
