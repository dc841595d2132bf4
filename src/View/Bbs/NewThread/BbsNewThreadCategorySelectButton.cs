/*
 * Category choice button for a new thread. A click sends its serialized category to the
 * IBbsNewThreadCategorySelectedEventHandler on BaseController.Instance through CategrySelected.
 * The main view reads the same value through GetCateogry to preset the toggles, and
 * SetToggleTextActive shows exactly one of the on and off labels.
 */
using Alice.Controller.Common;
using Alice.EventHandler.Bbs;
using Alice.Model.Bbs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Alice.View.Bbs.NewThread
{
    /// <summary>
    /// 掲示板新規スレッドカテゴリー選択ボタンクラス.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class BbsNewThreadCategorySelectButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private BbsThreadCategoryType category;

        [SerializeField] private GameObject onText;

        [SerializeField] private GameObject offText;


        public void OnPointerClick(PointerEventData eventData)
        {
            var target = Alice.Controller.Common.BaseController.Instance;
            // No event data is passed; the handler receives only the category.
            ExecuteEvents.Execute<IBbsNewThreadCategorySelectedEventHandler>(target.gameObject, null, (controller, data) => {
                controller.CategrySelected(category);
            });
        }

        public void SetToggleTextActive(bool isOn)
        {
            if(isOn)
            {
                onText.SetActive(true);
                offText.SetActive(false);
            }
            else
            {
                onText.SetActive(false);
                offText.SetActive(true);
            }
        }

        public BbsThreadCategoryType GetCateogry()
        {
            return category;
        }
    }

}
