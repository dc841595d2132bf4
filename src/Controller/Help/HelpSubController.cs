/*
 * Lists the sub categories of one main help category, under a title taken from that category. The
 * category normally arrives through Initialize from a transition's InitialData. Initialize then
 * shows the transition mask and starts the same build coroutine that Start uses. Start builds only
 * when no category has been set, and in that case uses a fixed main category. The coroutine clears
 * old items, waits for their removal, sets the title, lists the sub categories by order and then
 * reveals the list. Clicking an item opens the help item popup for it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Alice.View.Common;
using System;
using Alice.Controller.Common;
using Alice.Manager.Bgm;
using RenvaNix.Core.Common;
using Alice.Config;
using Alice.Model.Help;
using Alice.Model.Mst;
using Alice.View.Help;
using Alice.EventHandler.Help;

namespace Alice.Controller.Help
{
    public class HelpSubController : BaseController, ITransitionInitialize, IHelpItemButtonEventHandler
    {
        private const float HelpItemOpenSeconds = 0.5f;
        private const float HelpItemCloseSeconds = 0.2f;

        [SerializeField]
        private HelpMstModel selectedMainCategory;

        [SerializeField]
        private Text pageTitle;

        [SerializeField]
        private GameObject helpSubCategoryList;

        [SerializeField]
        private GameObject helpItemPrefab;

        protected override void Awake()
        {
            base.Awake();
            // Hidden so the empty or half-built list is not seen before the coroutine finishes.
            helpSubCategoryList.SetActive(false);
        }

        // Use this for initialization
        void Start()
        {
            if (selectedMainCategory == null)
            {
                EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
                // 本番は他の画面からの遷移のみなので、デバッグ用の初期パラメータをセットする
                selectedMainCategory = HelpMstModelRepository.Instance.GetMainCategory(2);
                StartCoroutine(initialize());
            }
        }

        public override void Initialize(BaseInitialData data)
        {
            var initData = data as InitialData;
            // Data of another type, or null, is ignored: no mask, no category and no build.
            if (initData == null) return;
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            selectedMainCategory = initData.selectedMainCategory;
            StartCoroutine(initialize());
        }

        private IEnumerator initialize()
        {
            foreach (Transform child in helpSubCategoryList.transform)
            {
                Destroy(child.gameObject);
            }
            // Waits for the deferred Destroy calls to finish so that old and new items don't mix.
            yield return new WaitWhile(() => helpSubCategoryList.transform.childCount > 0);
            pageTitle.text = selectedMainCategory.Title;

            var subCategoryArray = HelpMstModelRepository.Instance.GetSubCategoriesByMainCategoryId(
                selectedMainCategory.MainCategoryId);
            var subCategoryList = new List<HelpMstModel>(subCategoryArray);
            // Sorts ascending by sub category order: orders 2 and 1 put 1 first.
            subCategoryList.Sort((a, b) => a.SubCategoryOrder - b.SubCategoryOrder);
            foreach (var subCategory in subCategoryList)
            {
                var helpItemObj = Instantiate(helpItemPrefab);
                helpItemObj.transform.SetParent(helpSubCategoryList.transform, false);
                var helpItem = helpItemObj.GetComponent<HelpItem>();
                helpItem.Init(subCategory);
            }
            helpSubCategoryList.SetActive(true);
        }

        public void OnHelpItemButtonClick(HelpMstModel helpMstModel)
        {
            var initData = new HelpItemPopupView.HelpItemPopupData(helpMstModel);
            OnShowPopup("HelpItemPopup", initData);
        }

        public class InitialData : BaseInitialData
        {
            /// <summary>
            /// Main category whose sub categories the screen lists; it also supplies the page
            /// title.
            /// </summary>
            public HelpMstModel selectedMainCategory;
        }
    }
}
