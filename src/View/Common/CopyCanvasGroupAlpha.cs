/*
 * Every frame, in edit mode as well as play mode, copies copySource's alpha onto this object's own
 * CanvasGroup, which RequireComponent guarantees is present. It does nothing while no source is
 * assigned.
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
    [RequireComponent(typeof(CanvasGroup))]
    [ExecuteInEditMode]
    public class CopyCanvasGroupAlpha : MonoBehaviour
	{
        [SerializeField] CanvasGroup copySource;

		void Update () {
			if (copySource == null )
				return;

			GetComponent<CanvasGroup>().alpha = copySource.alpha;
		}
	}
}
