/*
 * Button that enters SP recovery mode and also draws a cooldown fill and toggles SP-shortage
 * alerts. A click is forwarded to the UI controller only while the Button is interactable.
 * CoolTime starts a countdown that Update advances each frame, filling spCooltime from 0 to 1 and
 * hiding it once the time has passed.
 */
using Alice.View.Common;
using UnityEngine;
using Alice.EventHandler.GvgBattle;
using UnityEngine.UI;

namespace Venus.View.GvgBattle
{
	public class GvgBattleViewRecoverySP : BaseButton<IGvgBattleUiEventHandler>
    {
        [SerializeField]
        private GameObject closeButton;

        [SerializeField]
        private GameObject needSpAlert;

        [SerializeField]
        private GameObject noSpUseSkill;

        [SerializeField]
        private Image spCooltime;

        /// <summary>
        /// Elapsed seconds and cooldown length; Update animates only while coolTime is below
        /// coolTimeTotal. Both start at 0, so nothing runs until CoolTime is called.
        /// </summary>
        private float coolTime;

        private float coolTimeTotal;

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (!GetComponent<Button>().interactable)
            {
                return;
            }
            controller.OnSpRecoveryModeStart(closeButton);
        }

        // リカバリスキル時のクールタイム表示設定
        public void CoolTime(float cool)
        {
            coolTime = 0f;
            coolTimeTotal = cool;
            spCooltime.fillAmount = 0;
            spCooltime.gameObject.SetActive(true);
        }

        // クールタイム表示の更新と終了時の非表示
        private void Update()
        {
            // Example: after CoolTime(2), 0.5 s elapsed gives a fill of 0.25; once the elapsed
            // time passes 2 it is clamped, the fill is set to 1 and the image is hidden.
            if (coolTime < coolTimeTotal)
            {
                coolTime += Time.deltaTime;
                if (coolTime > coolTimeTotal)
                {
                    coolTime = coolTimeTotal;
                    spCooltime.fillAmount = 1;
                    spCooltime.gameObject.SetActive(false);
                }
                else
                {
                    spCooltime.fillAmount = coolTime / coolTimeTotal;
                }
            }
        }

        // スタミナが足りない時のアラートの有効、無効処理と奥義スキルが選択されていない時のアラート
        public void ActiveNeedSpAlert(bool set,bool hasCard = false)
        {
            needSpAlert.SetActive(set);
            // noSpUseSkill follows set only when hasCard is true and is otherwise hidden, while
            // needSpAlert always follows set.
            if(hasCard)
            {
                noSpUseSkill.SetActive(set);
            }
            else
            {
                noSpUseSkill.SetActive(false);
            }
        }
    }
}
