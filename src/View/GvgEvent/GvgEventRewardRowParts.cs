/*
 * Fills one reward row. Each serialized part is optional and is skipped when unassigned. The
 * reward name comes from ObjectModel.GetObjectName with the given master lists, and the icon comes
 * from the object part view.
 */
using System.Collections.Generic;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Item;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// One row of the reward screen lists: the condition (points, rank or result), the reward's
    /// icon, its name and count, and the achieved mark.
    /// </summary>
    public class GvgEventRewardRowParts : MonoBehaviour
    {
        [SerializeField]
        Text conditionText;

        [SerializeField]
        Text rewardText;

        [SerializeField]
        ObjectPartView objectPartView;

        [SerializeField]
        GameObject achievedMark;

        public void SetView(string condition, int objectType, int objectId, int num, bool achieved,
            IEnumerable<CardMstModel> cardMstModelList, IEnumerable<ItemMstModel> itemMstModelList)
        {
            if (conditionText != null)
            {
                conditionText.text = condition;
            }
            if (rewardText != null)
            {
                // Example: a reward named Gem with num 1500 shows "Gem×1,500", grouped by "#,0".
                rewardText.text = ObjectModel.GetObjectName(objectType, objectId, cardMstModelList, itemMstModelList) + "×" + num.ToString("#,0");
            }
            if (objectPartView != null)
            {
                // SetData is called first, then Instantiate, with icon size S.
                objectPartView.SetData(objectType, objectId, num);
                objectPartView.Instantiate(ObjectPartView.ObjectImageSize.S);
            }
            if (achievedMark != null)
            {
                // achieved comes from the caller; both scroll views pass false.
                achievedMark.SetActive(achieved);
            }
        }
    }
}
