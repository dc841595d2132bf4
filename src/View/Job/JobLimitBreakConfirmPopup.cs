/*
 * Opens the limit-break confirmation popup from a JobLimitBreakConfirmPopupData bundle. It passes
 * the item to the item detail view, and the character, item and ability list to the job detail
 * view. It keeps the character and item so LimitBreak can later send them, together with the popup
 * and its animator, to the IJobLimitBreakSelectionEventHandler on the base controller's
 * GameObject.
 */
using Alice.Model.Character;
using Alice.Model.Item;
using Alice.View.Common;
using System;
using System.Collections.Generic;
using Alice.EventHandler.Job;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RenvaNix.Core.Extension;
using Alice.Model.Mst;
using Alice.Controller.Common;

namespace Alice.View.Job
{
    /// <summary>
    /// 限界突破確認画面用データ
    /// </summary>
    public class JobLimitBreakConfirmPopupData
    {
        /// <summary>
        /// Read by Show. abilityMstLimitBreakItr goes to the job detail view's range-filtered skill
        /// list, and itemMstModel goes to the item sprite loader.
        /// </summary>
        public CharacterModel characterModel;
        public ItemModel itemModelLimitBreak;
        public IEnumerable<CharacterAbilityMstModel> abilityMstLimitBreakItr;
        public ItemMstModel itemMstModel;
    }

    /// <summary>
    /// ジョブ限界突破確認画面表示
    /// </summary>
    public class JobLimitBreakConfirmPopup : PopupView
    {
        [SerializeField]
        [Header("ジョブ限界突破アイテム情報")]
        private JobItemDetailView jobItemDetailView;
        [Header("ジョブ情報")]
        [SerializeField]
        private JobDetailView jobDetailView;
        [SerializeField]
        private Animator animator;

        private CharacterModel characterModel;
        private ItemModel itemModelLimitBreak;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="container">生成先のトランスフォーム</param>
        /// <param name="data"></param>
        public override void Show<T>(Transform container, T data, Action action)
        {
            var confirmData = data as JobLimitBreakConfirmPopupData;

            // The base popup is shown before the child views are filled.
            base.Show(container, data, action);

            // Stored for LimitBreak, which is called later while the popup is open.
            this.characterModel = confirmData.characterModel;
            this.itemModelLimitBreak = confirmData.itemModelLimitBreak;
            this.jobItemDetailView.Init(confirmData.itemModelLimitBreak, confirmData.itemMstModel);
            this.jobDetailView.Init(confirmData.characterModel, confirmData.itemModelLimitBreak, confirmData.abilityMstLimitBreakItr);
        }

        /// <summary>
        /// 限界突破処理
        /// </summary>
        public void LimitBreak()
        {
            // Dispatches with null event data. The handler receives this popup and its animator
            // along with the stored models.
            ExecuteEvents.Execute<IJobLimitBreakSelectionEventHandler>(Controller.Common.BaseController.Instance.gameObject, null, (controller, edata) => controller.OnLimitBreak(
               this,
               animator,
               this.characterModel,
               this.itemModelLimitBreak
           ));
        }

    }
}
