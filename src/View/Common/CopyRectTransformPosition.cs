/*
 * Keeps this RectTransform at copySource's world position every frame, in edit mode and play mode,
 * and does nothing while copySource is unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using Aries;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Common;
using Alice.Config;
using Alice.Model;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Gacha;
using Alice.Model.User;
using Alice.Model.Shop;
using Alice.Model.Item;
using Alice.View;
using Alice.View.Common;
using Alice.View.Friend;
using Alice.View.Shop;
using Alice.View.Card;
using Alice.View.QuestBattle;
using Alice.View.Gacha;
using Alice.View.Quest;
using Alice.View.CardMerge;

namespace Alice.View.Common
{
    [RequireComponent(typeof(RectTransform))]
    [ExecuteInEditMode]
    public class CopyRectTransformPosition : MonoBehaviour
    {
        [SerializeField]
        RectTransform copySource;

        void Update()
        {
            if (copySource == null)
                return;

            RectTransform transformSelf = GetComponent<RectTransform>();

            // World position is copied rather than anchoredPosition, so the two objects line up on
            // screen even under different parents.
            transformSelf.position = copySource.position;
        }
    }
}
