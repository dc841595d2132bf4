/*
 * Each Initialize destroys the buttons from the last call, then makes one QuestSelectMapButton per
 * map in QuestMapList, in list order, under listRoot or this object, and gives each its map model
 * through Set.
 */
using System.Collections.Generic;
using Alice.Model.QuestOutBattle;
using UnityEngine;

namespace Alice.View.QuestOutBattle
{
    /// <summary>
    /// Quest library menu: one select button per map of the library.
    /// </summary>
    public class QuestLibraryMenuView : MonoBehaviour
    {
        [SerializeField] private QuestSelectMapButton questSelectMapButtonPrefab;
        [SerializeField] private Transform listRoot;

        private readonly List<QuestSelectMapButton> buttonList = new List<QuestSelectMapButton>();

        public void Initialize(QuestLibraryModel questLibraryModel)
        {
            foreach (var button in buttonList)
            {
                Destroy(button.gameObject);
            }
            buttonList.Clear();

            var parent = listRoot != null ? listRoot : transform;
            // QuestMapList is used without a null check, so it must be set.
            foreach (var questMapModel in questLibraryModel.QuestMapList)
            {
                var button = Instantiate(questSelectMapButtonPrefab);
                button.transform.SetParent(parent, false);
                button.gameObject.SetActive(true);
                button.Set(questMapModel);
                buttonList.Add(button);
            }
        }
    }
}
