/*
 * Copies copySource's sizeDelta onto this RectTransform every frame, in edit and play mode, and
 * skips the copy while no source is assigned.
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
    [ExecuteInEditMode]
    [RequireComponent(typeof(RectTransform))]
    public class CopySizeDelta : MonoBehaviour
	{
        public RectTransform copySource;

        void Update () {
            if (copySource == null)
                return;

            RectTransform transformSelf = GetComponent<RectTransform>();

            // sizeDelta is size relative to the anchors, so the visible sizes match only when both
            // objects have the same anchor setup, for example both anchored at a single point.
            transformSelf.sizeDelta = copySource.sizeDelta;
		}
	}
}
