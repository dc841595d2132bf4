/*
 * Builds the top help screen as a list of main categories, one prefab item per category, ordered
 * by category order. Awake hides the list, and Start shows the transition mask and runs a
 * coroutine. The coroutine clears old items, waits until they are gone, instantiates and
 * initializes an item per category, then shows the list. A click on an item comes back through the
 * button handler and opens the HelpSub scene with that category as initial data.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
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
    public class HelpController : BaseController, IHelpItemButtonEventHandler
    {
        [SerializeField]
        private GameObject helpMainCategoryList;

        [SerializeField]
        private GameObject helpItemPrefab;

        protected override void Awake()
        {
            base.Awake();
            helpMainCategoryList.SetActive(false);
        }
        // Use this for initialization
        void Start()
        {
            EventMaskCanvas.Instance.Show(MaskType.Transition, TipsMstModel.TipsType.Quest);
            StartCoroutine(initialize());
        }

        private IEnumerator initialize()
        {
            foreach (Transform child in helpMainCategoryList.transform)
            {
                Destroy(child.gameObject);
            }
            // Destroy takes effect at the end of the frame, so this waits until the old children
            // are really gone before adding new ones.
            yield return new WaitWhile(() => helpMainCategoryList.transform.childCount > 0);
            var mainCategoryArray = HelpMstModelRepository.Instance.GetAllMainCategories();
            var mainCategoryList = new List<HelpMstModel>(mainCategoryArray);
            // Subtraction sorts ascending: orders 3, 1, 2 come out as 1, 2, 3.
            mainCategoryList.Sort((a, b) => a.MainCategoryOrder - b.MainCategoryOrder);
            foreach (var mainCategory in mainCategoryList)
            {
                var helpItemObj = Instantiate(helpItemPrefab);
                // false keeps the prefab's local layout instead of its world position.
                helpItemObj.transform.SetParent(helpMainCategoryList.transform, false);
                var helpItem = helpItemObj.GetComponent<HelpItem>();
                helpItem.Init(mainCategory);
            }
            helpMainCategoryList.SetActive(true);
        }

        public void OnHelpItemButtonClick(HelpMstModel helpMstModel)
        {
            var initialData = new HelpSubController.InitialData();
            initialData.selectedMainCategory = helpMstModel;
            OnTransitionSceneStart<HelpSubController>(
                "HelpSub",
                initialData,
                null,
                TransitionTime);
        }
    }
}
