/*
 * Base for quest screens outside battle that sets up helper components on Awake and keeps the
 * header's stamina, currency and boost items up to date. Awake finds or adds the extension and API
 * components on this GameObject, so every other method depends on Awake having run first. Plain
 * header updates go straight to the extension. Boost item changes first go through an API call,
 * and the header is redrawn only in that call's success callback. The class also handles the boost
 * button and item-use events and routes them to the same two components.
 */
using Alice.ControllerExtension.QuestOutBattle;
using Alice.EventHandler.Item;
using Alice.EventHandler.QuestOutBattle;
using Alice.Model.Character;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.Model.QuestOutBattle;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.Util;
using Alice.View.Common;
using Alice.View.QuestOutBattle;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Manager.Sound;
using Aries.Common;
using Alice.View.Tutorial;

namespace Alice.Controller.QuestOutBattle
{
    /// <summary>
    /// クエスト画面の親Controllerクラス
    /// 選択しているModelデータのProperty取得やApiExtensionの定義し
    /// ExtensionとApiExtensionのInstanceを初期化。
    /// </summary>
    public class BaseQuestOutBattleController : Common.BaseController,
        IItemListEventHandler,
        IQuestBoostButtonEventHandler
    {
        /// <summary>
        /// ExtensionのInstance
        /// </summary>
        protected QuestOutBattleControllerExtension extension;

        /// <summary>
        /// ApiExtensionのInstance
        /// </summary>
        protected QuestOutBattleControllerApiExtension api;

        [SerializeField]
        private QuestHeaderParts questHeaderParts;
        
        /// <summary>
        /// 使用個数アイテム使用時のポップアップ
        /// </summary>
        [SerializeField] 
        private PopupView itemConfirmPopup;

        /// <summary>
        /// 選択しているModelデータ
        /// </summary>
        protected QuestUserStoredDataModel SelectedData =>
            QuestUserStoredDataModelRepository.Instance.Get();

        /// <summary>
        /// MiniTutorialのデータを持つmodel
        /// </summary>
        protected MiniTutorialModel MiniTutorialModel =>
            UserMiniTutorialDataModelRepository.Instance.GetMiniTutorialModel();

        /// <summary>
        /// Instance初期化とか
        /// </summary>
        protected override void Awake()
        {
            // The base setup runs before the helper components are looked up, so anything the base
            // class prepares is already in place for them.
            base.Awake();

            // An existing component is reused if one is already present, and a new one is added
            // otherwise, so extension is never null after Awake.
            extension = gameObject.GetComponent<QuestOutBattleControllerExtension>();
            if (extension == null)
            {
                extension = gameObject.AddComponent<QuestOutBattleControllerExtension>();
            }

            // The API component uses the same find-or-add pattern, so api is also always set once
            // Awake has finished.
            api = gameObject.GetComponent<QuestOutBattleControllerApiExtension>();
            if (api == null)
            {
                api = gameObject.AddComponent<QuestOutBattleControllerApiExtension>();
            }
            
            // The item confirm popup is optional. When it is assigned, it is registered with the
            // common popup handling by its GameObject name.
            if (itemConfirmPopup != null)
            {
                OnSetCommonPopup(new string[] {
                    itemConfirmPopup.gameObject.name,
                });
            }
        }

        /// <summary>
        /// HeaderのStamina(AP)と通貨、ブーストアイテムの設定
        /// </summary>
        protected void InitializeQuestHeader()
        {
          
            // The user data is redrawn at once. The boost item refresh waits on an API call, so
            // the boost part of the header may update later.
            UpdateHeaderUserData();
            UpdateHeaderBoostItem();
        }
        
        /// <summary>
        /// HeaderのStamina(AP)と通貨の設定
        /// </summary>
        protected void UpdateHeaderUserData()
        {
            extension.UpdateHeaderUser(questHeaderParts);
        }
        
        /// <summary>
        /// Headerのブーストアイテムの設定
        /// </summary>
        protected void UpdateHeaderBoostItem()
        {
            // This callback runs only if GetBoostItem succeeds. The header therefore shows boost
            // items from the fetched data, never from data left over from an earlier call.
            var successFunc = new System.Action(() =>
            {
                extension.UpdateHeaderBoostItem(questHeaderParts);
            });

            api.GetBoostItem(successFunc);
        }

        protected AliceQuestMapMstModel GetLocalAliceQuestMapMstModel()
        {
            // SelectedData reads from the repository on every access, so it is read once here to
            // make all three lookup keys come from the same model.
            var model = SelectedData;
            
            // クエストマップのMST取得
            AliceQuestMapMstModel questMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByMapTypeAndGroupAndLevel
            (
                model.QuestMapType,
                model.QuestMapGroupType,
                model.QuestLevelType
            );

            // ※ UserQuestMapMstModelに存在しているがMasterデータのModelに存在していない場合は、通常クエストのクエストマップを取得する。
            // ※ 存在しない場合は、チュートリアルの可能性もあるので、通常の明日への道を採用する。
            if (questMapMstModel == null)
            {
                // The fallback lookup uses the Normal map type, Impulse group and Normal level.
                // Whatever this second lookup returns is what the method returns.
                questMapMstModel = AliceQuestMapMstModelRepository.Instance.GetByMapTypeAndGroupAndLevel
                (
                    QuestMapType.Normal,
                    QuestMapGroupType.Impulse,
                    QuestLevelType.Normal
                );
            }

            return questMapMstModel;
        }
        
        /// <summary>
        /// Opens the boost item popup for the model of the button that was tapped.
        /// </summary>
        public void OnClickQuestBoostButton(BoostItemModel boostItemModel)
        {
            extension.ShowBoostItemPopup(boostItemModel);
        }

        public void OnItemButtonConfirm(int itemMstId, int itemCount, Image itemIconImage)
        {
            //do nothing
        }

        /// <summary>
        /// The item is used through the API together with the confirm popup. Only on success is the
        /// boost item part of the header redrawn.
        /// </summary>
        public void OnItemButtonUse(int itemMstId, PopupView confirmPopupView)
        {
            var successFunc = new System.Action(() =>
            {
                extension.UpdateHeaderBoostItem(questHeaderParts);
            });

            api.UserBoostItem(itemMstId, confirmPopupView, successFunc);
        }
        
        // Apが足りないときのBuyAp_OkCoinボタンクリック時の処理 
        public void ShowApConfirmPopup()
        {
            extension.ShowApConfirmPopupWhenNotEnoughStamina();
        }
        
        // Apが足りないときのQuestBoost_UseItemボタンクリック時の処理 
        public void ShowStaminaRecoverPopup(int possessionCoinNum, int useCoinNum)
        {
            // Purchase is allowed when the coins held cover the cost. For example, 5 held against
            // 5 needed gives true, and 4 against 5 gives false.
            var isPurchase = possessionCoinNum >= useCoinNum;
            extension.ShowPopupWhenNotEnoughStamina(isPurchase, possessionCoinNum, useCoinNum);
        }
    }
}
