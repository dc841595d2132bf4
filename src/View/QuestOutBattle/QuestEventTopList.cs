/*
 * Each Initialize destroys the buttons made by the previous call, then makes one button per area
 * under listRoot or this object and fills it through Set. The no-event object shows only when
 * there are no areas.
 */
using System.Collections.Generic;
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// List of the open event areas on the event quest top, one select button per area.
    /// </summary>
    public class QuestEventTopList : MonoBehaviour
    {
        [SerializeField] private QuestEventSelectButton questEventSelectButtonPrefab;
        [SerializeField] private Transform listRoot;
        [SerializeField] private GameObject noEventObject;

        private readonly List<QuestEventSelectButton> buttonList = new List<QuestEventSelectButton>();

        public void Initialize(QuestEventTopModel questEventTopModel)
        {
            foreach (var button in buttonList)
            {
                Destroy(button.gameObject);
            }
            buttonList.Clear();

            var parent = listRoot != null ? listRoot : transform;
            // A null area list counts as empty, so no buttons are made and the no-event object
            // shows.
            var areaList = questEventTopModel.QuestEventAreaModelList ?? new List<QuestEventAreaModel>();
            foreach (var questEventAreaModel in areaList)
            {
                // The button is activated before Set, so an inactive prefab still appears.
                var button = Instantiate(questEventSelectButtonPrefab);
                button.transform.SetParent(parent, false);
                button.gameObject.SetActive(true);
                button.Set(questEventAreaModel);
                buttonList.Add(button);
            }
            if (noEventObject != null)
            {
                noEventObject.SetActive(areaList.Count == 0);
            }
        }
    }
}
