using UnityEngine;
using UnityEngine.UI;
using Aries;
using Alice.Manager;
using Alice.Manager.AssetBundle;
using Alice.Manager.Network;
using Alice.Manager.Common;
using Alice.Config;
using Alice.Config.AssetBundle;
using Alice.Config.Logic;
using Alice.Control;
using Alice.Control.Battle;
using Alice.Control.Friend;
using Alice.Control.Card;
using Alice.Control.CardMerge;
using Alice.Control.Common;
using Alice.Control.Scene;
using Alice.Control.Guild;
using Alice.Control.QuestBattle;
using Alice.Control.Gacha;
using Alice.Control.Quest;
using Alice.Control.Ranking;
using Alice.Control.Shop;
using Alice.Control.Remen;
using Alice.Model;
using Alice.Model.Battle;
using Alice.Model.Quest;
using Alice.Model.Card;
using Alice.Model.Common;
using Alice.Model.Monster;
using Alice.Model.Gacha;
using Alice.Model.User;
using Alice.Model.Gift;
using Alice.Model.Shop;
using Alice.Model.Item;
using Alice.Model.Friend;
using Alice.Model.Secret;
using Alice.View;
using Alice.View.Common;
using Alice.View.Friend;
using Alice.View.Menu;
using Alice.View.Setting;
using Alice.View.Home;
using Alice.View.Shop;
using Alice.View.Card;
using Alice.View.QuestBattle;
using Alice.View.Battle;
using Alice.View.Gacha;
using Alice.View.User;
using Alice.View.Gift;
using Alice.View.Quest;
using Alice.View.GameCommon;
using Alice.View.CardMerge;
using Alice.View.Remen;
using Alice.Control.Information;
using Alice.Control.Scene.Guild;

namespace Alice.View.Common
{
    /// <summary>
    /// Makes this CanvasGroup's alpha follow copySource every frame, in edit mode as well, so a
    /// fade on the source also fades this group.
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
    [ExecuteInEditMode]
    public class CopyCanvasGroupAlpha : MonoBehaviour
	{
        [SerializeField] CanvasGroup copySource;

		void Update () {
			// With no source set, the alpha is left as it was last.
			if (copySource == null )
				return;

			GetComponent<CanvasGroup>().alpha = copySource.alpha;
		}
	}
}
