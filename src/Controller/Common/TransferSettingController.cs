/*
 * Drives the screen where the player gets a migration code and sets a password for it. On start it
 * shows a transition mask, initializes the game library (only logging any exception), prepares the
 * view and requests a code, which is stored in idStr. One frame later it plays the transition-in
 * animation. When the confirm button passes the view's input check, a scene mask is shown and the
 * password is registered. Success opens a confirm popup with idStr and the password, failure opens
 * an error popup with the numeric code, and both paths hide the mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using QuaviNex;
using Aries.GameLib.Migration;
using Alice.EventHandler.Transfer;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Transfer;
using Alice.Model.Mst;
using RenvaNix.Core.Common;
using Aries;

namespace Alice.Controller.Common
{
    public class TransferSettingController : BaseController, IGameLibMigrationEventHandler, ITransferSettingEventHandler
    {
        /// <summary>
        /// Returns false here, and Start triggers the transition-in animation itself after setup.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get
            {
                return false;
            }
        }

        [SerializeField] private TransferSettingView transferSettingView;

        private const string TransferSettingConfirmPopupName = "TransferSettingConfirmPopup";
        private const string TransferSettingErrorPopupName = "TransferSettingErrorPopup";
        /// <summary>
        /// Format string for the registration error popup; {0} receives the numeric error code from
        /// the registration failure callback.
        /// </summary>
        private const string errorStr = "登錄失敗。\n請在過一段時間後再次嘗試登錄。\n({0})";
        /// <summary>
        /// Migration code from GenerateId; it stays null until that request succeeds and is not
        /// changed when the request fails.
        /// </summary>
        private string idStr;
        private IEnumerator Start()
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            try
            {
                // A failure here is only logged as a warning, so view setup and the code request
                // still run if initialization throws.
                Aries.GameLib.Initializer.Initialize();
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning("Exception " + e.Message);
            }
            transferSettingView.Init();
            GenerateId();
            yield return new WaitForEndOfFrame();
            StartTransitionInAnimation();

            yield break;
        }

        void GenerateId()
        {
            // On success the id goes to both the view and idStr; on failure the view shows an
            // empty id and idStr keeps its previous value.
            Payment.requestMigrationCode(0, delegate (string id) {
                transferSettingView.SetId(id);
                idStr = id;
                Debug.Log("published migration id " + id);
            }, delegate (int errorCode, string errorDescription) {
                transferSettingView.SetId(string.Empty);
                Debug.Log("failed: " + "code = " + errorCode + ", desc = " + errorDescription);
            });
        }

        public void RegisterPassword(string password)
        {
            // Both callbacks hide the Scene mask that OnIdPasswordConfirmClick shows before
            // calling this, so the mask is cleared whether registration succeeds or fails.
            Payment.registerMigrationPassword(password, delegate () {
                var transferSettingConfirmPopupView = new TransferSettingConfirmPopupView.InitData(idStr, password);
                OnShowPopup(TransferSettingConfirmPopupName, transferSettingConfirmPopupView);
                Debug.Log("registered migration password");
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            }, delegate (int errorCode, string errorDescription) {
                GeneralPopupView.InitData generalPopupView = new GeneralPopupView.InitData(string.Format(errorStr, errorCode));
                OnShowPopup(TransferSettingErrorPopupName, generalPopupView);
                Debug.Log("failed: " + "code = " + errorCode + ", desc = " + errorDescription);
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Scene);
            });
        }

        public void OnIdPasswordConfirmClick()
        {
            string password = string.Empty;
            // CheckInputFields fills password, and a true result is what lets registration
            // proceed.
            var errorFlag = transferSettingView.CheckInputFields(ref password);
            if (errorFlag)
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Scene, TipsMstModel.TipsType.Quest);
                RegisterPassword(password);
            }
        }

        public void OnConfirmRequired(MigrationCodeVerifyResult result, System.Action confirmed)
        {
            Debug.Log("balance: " + result.balance.getTotal());
            // Continues without asking the player; the balance total is only logged.
            confirmed.Invoke();
        }

        public void OnVerifyFailure(int errorCode, string errorDescription)
        {
            Debug.Log("failed: " + "code = " + errorCode + ", desc = " + errorDescription);
            return;
        }

        public void OnGameLibServerMaintenance()
        {
            Debug.Log("gamelibのpaymentサーバーがメンテ中");
            return;
        }

        public void OnMigrationFailure(int errorCode, string errorDescription)
        {
            Debug.Log("failed: " + "code = " + errorCode + ", desc = " + errorDescription);
        }

        public void OnMigrationSuccess()
        {
            Debug.Log("migration completed successfully");
        }
    }
}
