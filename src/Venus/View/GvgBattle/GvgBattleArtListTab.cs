/*
 * Handles a click on a battle list tab. A click is ignored while the tab's Button is not
 * interactable. When this tab is the skill tab, it first refreshes the art list view. Finally it
 * sets the window animator's "Art" bool to isSkill, so the animator chooses which panel is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Alice.View.GvgBattle;
using Aries.Common;
using Alice.Model.User;
using Alice.Model.Art;
using Alice.Model.GvgBattle;
using Alice.Model.Character;
using Alice.EventHandler.GvgBattle;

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
            if (isSkill)
                ArtListView.GetComponent<Alice.View.GvgBattle.GvgBattleArtListView>().ArtListRefresh();
            // This runs for both tab kinds: the skill tab sets "Art" to true and the other tab
            // sets it to false.
            artListWindow.SetBool("Art", isSkill);
        }
    }
}
