using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.Controller.Gvg;
using Alice.EventHandler.Gvg;
using Alice.View.GvgBattle;
using Alice.Ui.Anim;
using Aries.Common;
using Alice.Data.Common;
using Alice.Model.User;
using Alice.Model.Battle;
using Alice.Model.Art;
using Alice.Model.GvgBattle;
using Alice.Model.Character;
using Alice.Model.Enemy;
using Alice.EventHandler.GvgBattle;
using Venus.Util.Animation;
using Venus.Uitls.Annotation;
using Venus.Userdata;

namespace Venus.View.GvgBattle
{
    /// <summary>
    /// タブ挙動
    /// </summary>
    public class GvgBattleArtListTab : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private GameObject ArtListView;

        [SerializeField] private RectTransform selfPanel;

        [SerializeField] private Animator artListWindow;

        [SerializeField] private Transform otherButton;
        
        [SerializeField] public bool isSkill = false;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Tab無効時は処理しない
            if (!GetComponent<Button>().interactable) return;
            Debug.Log("Tab Clicked");
            // The list is refreshed only when switching to the skill tab.
            if (isSkill)
                ArtListView.GetComponent<Alice.View.GvgBattle.GvgBattleArtListView>().ArtListRefresh();
            // The animator's "Art" bool is true for the skill tab and false for the other tab.
            artListWindow.SetBool("Art", isSkill);
        }
    }
}
