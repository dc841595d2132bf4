/*
 * Keeps a stamina bar and its value text in step with the user data repository.
 * SetStaminaPercentGaugeBar hands a refresh loop to the controller through an event. That loop
 * fetches user data on this gauge again and again until the gauge is destroyed or inactive, and
 * resuming the app also triggers one fetch. Every fetch ends in SetStaminaGaugeView, which scales
 * the bar width and formats the text.
 */
using System.Collections;
using Alice.Controller.Common;
using Alice.Model.User;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Core.YieldInstruction;

namespace Alice.View.QuestOutBattle
{
    public class StaminaGauge : MonoBehaviour
    {
        
        [SerializeField] private RectTransform staminaGauge;
        [SerializeField] private RectTransform staminaGaugeBar;
        [SerializeField] private Text staminaValueText;

        private float staminaGaugePercentage = 1f;
        /// <summary>
        /// This fixed height is written in every sizeDelta assignment, so only the bar width
        /// changes.
        /// </summary>
        private float staminaGaugeBarHeightSize = 14f;

        private void Start()
        {
            // The bar starts at zero width until the first user data arrives.
            staminaGaugeBar.sizeDelta = new Vector2(0f, staminaGaugeBarHeightSize);
        }

        private void OnApplicationPause(bool isPause)
        {
            // Fresh data is fetched only on resume, when isPause is false.
            if (!isPause)
            {
                StartCoroutine(Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetUserData(model =>
                {
                    SetStaminaGaugeView(model);
                }, null));
            }
        }
        
        public void SetStaminaPercentGaugeBar()
        {
            // The loop runs on the controller, but it still starts each fetch on this component
            // and ends once this GameObject is destroyed or inactive.
            StartCoroutineFromController(UpdateStamina());
        }

        private IEnumerator UpdateStamina()
        {
            Coroutine coroutine = null;
            var isGetUserDataFinished = false;
            
            while (true)
            {
                if (gameObject == null || !gameObject.activeInHierarchy)
                {
                    yield break;
                }

                // A fetch still running from the previous pass is stopped and its finished flag
                // cleared before a new one starts, so this loop has at most one fetch in flight.
                if (coroutine != null)
                {
                    StopCoroutine(coroutine);
                    isGetUserDataFinished = false;
                }
                
                coroutine = StartCoroutine(Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetUserData(model =>
                {
                    isGetUserDataFinished = true;
                    SetStaminaGaugeView(model);
                }, null));

                // The next pass waits on this instruction, which is built from the finished flag
                // and a 30-second value.
                yield return new WaitUntilAndForSeconds(() => isGetUserDataFinished, 30f);
            }
        }

        private void SetStaminaGaugeView(UserModel model)
        {
            var staminaValueNum = model.Stamina;
            var staminaMaxValueNum = model.StaminaMax;
            
            // e.g. 30 of 60 gives 0.5, a bar half the gauge width. 75 of 60 gives 1.25, which is
            // clamped to 1 so the bar never exceeds the gauge.
            staminaGaugePercentage = (float)staminaValueNum / staminaMaxValueNum;

            if (staminaGaugePercentage > 1f)
            {
                staminaGaugePercentage = 1f;
            }

            var staminaValueString = staminaValueNum.ToString("#,0");
            var staminaMaxValueString = staminaMaxValueNum.ToString("#,0");

            // Stamina above its maximum keeps its full number but is wrapped in a rich-text color
            // tag, e.g. "75/60" with the 75 highlighted.
            if (staminaValueNum > staminaMaxValueNum)
            {
                staminaValueString = "<color=#FF4F00FF>" + staminaValueString + "</color>";
            }
            
            staminaValueText.text = staminaValueString + "/" + staminaMaxValueString;
            staminaGaugeBar.sizeDelta = new Vector2(staminaGaugePercentage * staminaGauge.sizeDelta.x, staminaGaugeBarHeightSize);
        }

        private void StartCoroutineFromController(IEnumerator coroutine)
        {
            // Sends ICoroutineEventHandler to the BaseController's object so that the controller
            // starts the coroutine.
            ExecuteEvents.Execute<Alice.EventHandler.Common.ICoroutineEventHandler>(BaseController.Instance.gameObject, null,
                (controller, eData) =>
                {
                    controller.OnStartCoroutineFromController(coroutine);
                });
        }
    }
}
