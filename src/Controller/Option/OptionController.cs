/*
 * Runs the options screen. Start shows a transition mask and fetches the user data, then loads
 * each group of settings into its view before playing the enter animation. Poem skip, camera zoom,
 * purchase alert and BGM are written as soon as their control changes. Volume and energy mode are
 * written in OnDisable, and push notifications in PreTransitionSequence. OnClearCache sets
 * cacheClearTransition, which makes OnDisable skip saving and resets notifications to defaults,
 * because the stored data has just been wiped.
 */
using static Alice.Config.AppDefine;
using Alice.EventHandler.Common;
using Alice.EventHandler.Option;
using Alice.Net.Http.Chat;
using Alice.Util;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Option;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AG.Protocol;
using Alice.Net.Http.Config;
using Aries.Common;
using Aries.Coroutines;
using QuaviNex;
using Aries.Purchase;
using Alice.Config.Battle;
using QuaviNex.KeywordFilter;
using Alice.Model.Chat;
using Alice.Model.Item;
using Alice.Net.Http.Card;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;

namespace Alice.Controller.Option
{
    public partial class OptionController : Alice.Controller.Common.BaseController, IPurchaseGameLibAlertEventHandler, IClearCacheEventHandler, IOptionEventHandler
    {
        #region SerializeField
        /*サウンド*/
        [SerializeField]
        SoundSettingView soundSettingView;

        /// <summary>
        /// Loaded in LoadSoundVolumeData and filled from the view in SaveVolumeData. It stays null
        /// until Start reaches the load step, and SaveVolumeData checks for that.
        /// </summary>
        Alice.Data.OptionSetting.VolumeConfigValue volumeConfigValue;

        /*通知*/
        [SerializeField]
        NotificationSettingView notificationSettingView;

        GetPushNotificationConfigRes getPushNotificationConfigRes;

        /*省エネ*/
        [SerializeField]
        EnergySettingView energySettingView;

        /// <summary>
        /// Follows the same null-guarded load-then-save pattern as volumeConfigValue, through
        /// LoadEnergyModeData and SaveEnergyModeData.
        /// </summary>
        Alice.Data.OptionSetting.EnergyModeConfigValue energyModeConfigValue;

        /*上限額設定*/
        [SerializeField]
        CommonSettingOnOffSlider overuseOnOffSlider;

        /// <summary>
        /// Created in LoadOveruseData. OnUpdateSlider and OnClearCache both call into it, so they
        /// rely on Start having reached that step.
        /// </summary>
        PurchaseGameLibAlertSequence sequence;

        /*詩文スキップ*/
        [SerializeField]
        CommonSettingOnOffSlider poemSkipOnOffSlider;

        /// <summary>
        /// Kept after loading so that a slider change can flip isSkip on this same object and save
        /// it.
        /// </summary>
        Alice.Data.OptionSetting.PoemSkipConfigValue poemSkipConfigValue;

        /*クエストカメラズーム*/
        [SerializeField]
        CommonSettingOnOffSlider questCameraZoomOnOffSlider;

        /// <summary>
        /// Kept so that OnUpdateSlider can change isZoom and store it. The stored value is then
        /// read back into BattleConfig.
        /// </summary>
        Alice.Data.OptionSetting.QuestCameraZoomConfigValue questCameraZoomConfigValue;

        /*ギルドタッグマッチカメラズーム*/
        [SerializeField]
        CommonSettingOnOffSlider gvgCameraZoomOnOffSlider;

        /// <summary>
        /// Works like questCameraZoomConfigValue, but feeds BattleConfig.GvgCameraZoom.
        /// </summary>
        Alice.Data.OptionSetting.GvgCameraZoomConfigValue gvgCameraZoomConfigValue;

        /*BGM*/
        [SerializeField]
        Dropdown bgmDropDown;

        #endregion

        #region Scene Life Cycle
        /// <summary>
        /// Returns false; Start calls StartTransitionInAnimation itself once every setting is in
        /// place.
        /// </summary>
        protected override bool IsAutoTransition
        {
            get { return false; }
        }

        public GameObject downloadAllBtn;
        public Text downloadAllText;
        /// <summary>
        /// Set to true only by OnClearCache and reset to false in Start. OnDisable and
        /// PreTransitionSequence read it to choose their cache-clear path.
        /// </summary>
        private bool cacheClearTransition;

        IEnumerator Start()
        {
            EventMaskCanvas.Instance.Show(Alice.View.Common.MaskType.Transition, Alice.Model.Mst.TipsMstModel.TipsType.Quest);

            // Whether the download-all button shows depends on the open state of DownloadAllType.
            var downloadAllOpenFlag = AriesSingleton<GameButtonDataModel>.Instance.GetOpenStateById(GameButtonType.DownloadAllType);
            downloadAllBtn.SetActive(downloadAllOpenFlag);
            downloadAllText.text = "下載完整檔案";
            cacheClearTransition = false;
            // ユーザーDataの取得
            bool isUserDataFinished = false;
            Alice.Model.User.UserModel userModel = null;
            StartCoroutine(AriesSingleton<Alice.Model.User.UserModelRepository>.Instance.GetUserData((Alice.Model.User.UserModel userDataRes) =>
            {
                isUserDataFinished = true;
                userModel = userDataRes;
            }, OnShowErrorPopup));
            // The flag is set only in the success callback; OnShowErrorPopup is passed as the
            // error handler.
            yield return new WaitUntil(() => isUserDataFinished);

            // Looks up the master record for the user's GvgCharacterMstId and passes its
            // CharacterUniqueId to the sound view setup.
            Alice.Model.Character.CharacterMstModel characterMstModel = AriesSingleton<Alice.Model.Character.CharacterMstModelRepository>.Instance.GetByCharacterMstId(userModel.GvgCharacterMstId);
            LoadSoundVolumeData(characterMstModel.CharacterUniqueId);

            LoadOveruseData(); /*上限額設定*/

            // 詩文スキップデータ取得
            LoadPoemSkipData();

            // 省エネ機能取得
            LoadEnergyModeData();

            // クエストカメラズーム
            LoadQuestCameraZoomData();

            // ギルドタッグマッチカメラズーム
            LoadGvgCameraZoomData();

            notificationSettingView.Initialize(Alice.Util.NotificationHelper.GetPushNotificationConfigRes);
            yield return new WaitForEndOfFrame();

            StartTransitionInAnimation();
        }

        // 画面を閉じた時（上限設定以外）
        void OnDisable()
        {
            // After a cache clear the stored settings have been deleted, so volume and energy
            // values are not written back.
            if (cacheClearTransition) return;

            SaveVolumeData();

            SaveEnergyModeData();
        }
        #endregion

        #region Control SoundSetting
        /// <summary>
        /// The value passed in is the CharacterUniqueId that Start looked up.
        /// </summary>
        void LoadSoundVolumeData(int characterMstId)
        {
            this.volumeConfigValue = Alice.Data.OptionSetting.VolumeConfigValue.GetVolumeConfigValue();

            soundSettingView.SetSoundValue(characterMstId, volumeConfigValue);
        }

        void SaveVolumeData()
        {
            // Returns early when OnDisable runs before Start has loaded the value.
            if (object.ReferenceEquals(volumeConfigValue, null))
            {
                return;
            }

            // The view writes its current values into this same object, which is then stored.
            soundSettingView.GetSoundValue(volumeConfigValue);

            Alice.Data.OptionSetting.VolumeConfigValue.SetVolumeConfigValue(volumeConfigValue);
        }
        #endregion

        #region Control NotificationSetting
        /// <summary>
        /// Runs before the scene is left. It stops voice playback, settles the notification config,
        /// stores it in NotificationHelper, saves it, and has the local push manager recheck, all
        /// before the base transition continues.
        /// </summary>
        public override void PreTransitionSequence(string sceneName, IEnumerator transitionSequence)
        {
            Debug.Log("PreTransitionSequence");
            soundSettingView.StopAllVoice();

            // After a cache clear the view is reset to the default config; otherwise it keeps the
            // current switch states.
            if (this.cacheClearTransition)
            {
                notificationSettingView.SetCurrentPushNotificationConfigResToDefault();
            }
            else
            {
                notificationSettingView.SetCurrentPushNotificationSwitch();
            }

            // OKボタンをタップした時にOPに画面遷移するので、設定はここに持ってきた。
            Alice.Util.NotificationHelper.GetPushNotificationConfigRes = notificationSettingView.GetPushNotificationConfigRes;

            // Saves after the assignment above, so the saved config matches the view's final
            // state.
            Alice.Util.NotificationHelper.saveNotificationConfigRes();

            Alice.Manager.LocalPush.LocalPushManager.Instance.CheckNotificationSettings();

            base.PreTransitionSequence(sceneName, transitionSequence);

        }
        #endregion

        #region Control PurchaseAlertSetting
        void LoadOveruseData()
        {
            // Passes this controller as the handler, so query results arrive in
            // OnQueryPurchaseAlertSetting or its failure method.
            sequence = new PurchaseGameLibAlertSequence(this);
            sequence.GetPurchaseAlertSetting();
        }

        /// <summary>
        /// The Notification case only updates the view, and the result is saved later in
        /// PreTransitionSequence. The other cases store the new state right away.
        /// </summary>
        public void OnUpdateSlider(OptionType optionType, bool isOn)
        {
            switch (optionType)
            {
                case OptionType.Notification:
                    notificationSettingView.SetNotificationSettingAllView(isOn);
                    break;
                case OptionType.Overuse:
                    // This screen always sends a threshold amount of 0.
                    sequence.UpdatePurchaseAlertSetting(isOn, 0);
                    break;
                case OptionType.PoemSkip:
                    poemSkipConfigValue.isSkip = isOn;

                    Alice.Data.OptionSetting.PoemSkipConfigValue.SetValue<Alice.Data.OptionSetting.PoemSkipConfigValue>(poemSkipConfigValue);
                    break;

                case OptionType.QuestCameraZoom:
                    questCameraZoomConfigValue.isZoom = isOn;

                    Alice.Data.OptionSetting.QuestCameraZoomConfigValue.SetValue<Alice.Data.OptionSetting.QuestCameraZoomConfigValue>(questCameraZoomConfigValue);
                    // Reads back the stored value instead of using isOn, so BattleConfig holds
                    // what was actually saved.
                    Alice.Config.Battle.BattleConfig.QuestCameraZoom = Alice.Data.OptionSetting.QuestCameraZoomConfigValue.GetValue<Alice.Data.OptionSetting.QuestCameraZoomConfigValue>().isZoom;

                    break;

                case OptionType.GvgCameraZoom:
                    gvgCameraZoomConfigValue.isZoom = isOn;

                    Alice.Data.OptionSetting.GvgCameraZoomConfigValue.SetValue<Alice.Data.OptionSetting.GvgCameraZoomConfigValue>(gvgCameraZoomConfigValue);
                    Alice.Config.Battle.BattleConfig.GvgCameraZoom = Alice.Data.OptionSetting.GvgCameraZoomConfigValue.GetValue<Alice.Data.OptionSetting.GvgCameraZoomConfigValue>().isZoom;

                    break;
            }
        }

        public void OnQueryPurchaseAlertSetting(PurchaseAlertSetting setting)
        {
            Debug.Log("OnQueryPurchaseAlertSetting: " + (setting.AlertPurchase ? "設定中" : "未設定中") + ",  設定額 : " + setting.ThresholdAmount);
            // Only the on/off state is shown on the slider; ThresholdAmount appears only in the
            // log.
            overuseOnOffSlider.UpdateSliderSettingView(setting.AlertPurchase);
        }

        public void OnQueryPurchaseAlertSettingFailure(Aries.GameLib.GameLibErrorModel errorModel)
        {
            Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]" + "OnQueryPurchaseAlertSettingFailure: " + errorModel.reason);
        }


        public void OnUpdatePurchaseAlertSetting()
        {
            Debug.Log("OnUpdatePurchaseAlertSetting");
        }

        public void OnUpdatePurchaseAlertSettingFailure(Aries.GameLib.GameLibErrorModel errorModel)
        {
            Debug.LogWarning("[" + errorModel.paymentError.ErrorCode + "]" + "OnUpdatePurchaseAlertSettingFailure: " + errorModel.reason);
        }

        public void OnProcessStart()
        {
        }

        /// <summary>
        /// Runs the given action at once; OnProcessStart does nothing.
        /// </summary>
        public void OnProcessFinished(System.Action action)
        {
            action();
        }
        #endregion

        #region Control PoemSkipSetting
        void LoadPoemSkipData()
        {
            poemSkipConfigValue = Alice.Data.OptionSetting.PoemSkipConfigValue.GetValue<Alice.Data.OptionSetting.PoemSkipConfigValue>();
            poemSkipOnOffSlider.UpdateSliderSettingView(poemSkipConfigValue.isSkip);
        }
        #endregion

        #region Control ClearCache
        /// <summary>
        /// キャッシュクリアボタンがクリックされた
        /// </summary>
        public void OnCacheClearButtonClick()
        {
            this.OnShowPopup<CacheClearPopupView.InitData>(cacheClearPopupName, null);
        }

        /// <summary>
        /// キャッシュクリアのOKボタンがクリックされた
        /// </summary>
        /// <param name="popupView"></param>
        public void OnCacheClearConfirmButtonClick(CacheClearPopupView popupView)
        {
            // The clear runs fully before the popup switches to its after-clear state.
            this.OnClearCache();
            popupView.UpdatePopupAfterClearCache();
        }

        /// <summary>
        /// Topに戻るボタンがクリックされた
        /// </summary>
        /// <param name="popupView"></param>
        public void OnReturnToTopButtonClick(CacheClearPopupView popupView)
        {
            // The popup is hidden first, and the move to the login scene starts in its completion
            // callback.
            OnHidePopup(popupView, () =>
            {
                OnTransitionSceneStart(SceneType.Login, true);
            });
        }

        public void OnDownloadAllButtonClick()
        {

            StartCoroutine(DownloadingAll());

        }

        /// <summary>
        /// Downloads files one at a time, taking them from the front of hashFileList until the list
        /// is empty, so the caller's list ends up empty. An empty list calls onFinish straight
        /// away. After each file finishes, onDownloadUpdate receives that file's byte size.
        /// </summary>
        IEnumerator DownloadingCoroutine(List<HashFile> hashFileList, System.Action onFinish, System.Action<int> onDownloadUpdate)
        {
            while (true)
            {
                HashFile file = hashFileList.Count > 0 ? hashFileList[0] : null;
                if (file != null)
                {

                    bool next = false;
                    hashFileList.RemoveAt(0);
                    // Strips the platform folder from the file name; for example, "P/ui/x" on
                    // platform P becomes "ui/x". The URL is then BaseDownloadingURL formatted with
                    // existIn, followed by that name.
                    var name = file.fileName.Replace(RenvaNix.AssetBundles.Utility.GetPlatformName() + "/", string.Empty);
                    var url = string.Format(RenvaNix.AssetBundles.AssetBundleManager.BaseDownloadingURL, file.existIn) + name;
                    AG.LoadABOperationRemote dl = new AG.LoadABOperationRemote(url);
                    dl.name = name;
                    Aries.Coroutines.AriesCoroutine.Process(dl, () =>
                    {
                        next = true;
                    });

                    // Waits for the completion callback before moving on, so the files load
                    // strictly in sequence.
                    yield return new WaitUntil(() =>
                    {
                        return next;
                    });

                    onDownloadUpdate((int)file.bytes);

                }
                else
                {
                    break;
                }
            }
            onFinish();
        }


        private void OnClearCache()
        {
            // Set first, so that OnDisable and PreTransitionSequence later take the cache-clear
            // path.
            this.cacheClearTransition = true;

            // 上限設定OFFリクエストを送る
            {
                // Turns the purchase alert off, with threshold 0, before the local data is
                // deleted.
                sequence.UpdatePurchaseAlertSetting(false, 0);
            }

            // Deletes all PlayerPrefs, the local database files, the saved asset bundles in the
            // save directory's assetbundles folder, and the local hash list file.
            PlayerPrefs.DeleteAll();
            AriesSingleton<Rdb>.Instance.DeleteAllLocalDBFile();
            var localABhashPath = AG.Protocol.AGABResList.GetSaveDir();
            Aries.FileManager.FileManager.DeleteAllFilesInDirectory(localABhashPath + "assetbundles/");
            AG.Protocol.AGABResList.DeleteLocalFile();
        }
        #endregion

        #region Control EnergyMode
        void LoadEnergyModeData()
        {
            energyModeConfigValue = Alice.Data.OptionSetting.EnergyModeConfigValue.GetEnergyModeConfigValue();
            energySettingView.SetEnergyValue(energyModeConfigValue);
        }

        void SaveEnergyModeData()
        {
            // Returns early when OnDisable runs before Start has loaded the value.
            if (object.ReferenceEquals(energyModeConfigValue, null))
            {
                return;
            }

            //ラジオボタンの保存
            energySettingView.GetEnergyValue(energyModeConfigValue);

            // The new mode is stored before FPS and resolution are reapplied below.
            Alice.Data.OptionSetting.EnergyModeConfigValue.SetEnergyModeConfigValue(energyModeConfigValue);

            //省エネ設定反映
            RenvaNix.Core.Common.SingletonMonoBehaviour<Alice.Config.FPSConfig>.Instance.SetFPS();
            Alice.Manager.Common.ResolutionManager.SetResolution();
        }
        #endregion

        #region Control QuestCameraZoom
        void LoadQuestCameraZoomData()
        {
            this.questCameraZoomConfigValue = Alice.Data.OptionSetting.QuestCameraZoomConfigValue.GetValue<Alice.Data.OptionSetting.QuestCameraZoomConfigValue>();
            questCameraZoomOnOffSlider.UpdateSliderSettingView(questCameraZoomConfigValue.isZoom);
        }
        #endregion
        #region Control GvgCameraZoom
        void LoadGvgCameraZoomData()
        {
            this.gvgCameraZoomConfigValue = Alice.Data.OptionSetting.GvgCameraZoomConfigValue.GetValue<Alice.Data.OptionSetting.GvgCameraZoomConfigValue>();
            gvgCameraZoomOnOffSlider.UpdateSliderSettingView(gvgCameraZoomConfigValue.isZoom);
        }
        #endregion
        #region BGM OnDropDownChange
        public void OnBgmDropDownValueChanged()
        {
            // Each change builds a new config that holds only the dropdown index, stores it, and
            // then calls PlayCommon.
            var bgmCommonConfigValue = new Alice.Data.OptionSetting.BgmCommonConfigValue();
            bgmCommonConfigValue.bgmCommonIndex = bgmDropDown.value;
            Alice.Data.OptionSetting.BgmCommonConfigValue.SetBgmCommonConfigValue(bgmCommonConfigValue);

            Alice.Manager.Bgm.BgmManager.PlayCommon();

        }
        #endregion
    }
}
