/*
 * A selection button on the enhancement choice screen: Init sets its art id, image and label,
 * SetArtButton records three summon flags and shows the matching masks, and Execute highlights the
 * button and passes the id and flags to the handler's OnShowConfirmArt. Close removes the
 * highlight.
 */
using Alice.EventHandler.GvgBattle;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 強化選択画面の選択ボタンスクリプト
    /// </summary>
    public class GvgBattleShowConfirmArtButton : BaseButton<IGvgBattleUiEventHandler>
    { 
    	[SerializeField]
    	private Image artImage;
    	[SerializeField]
    	private Text artButtonText;
  		[SerializeField]
        private GameObject blackMask;
        [SerializeField]
        private GameObject selfUsed;
        [SerializeField]
        private GameObject artButtonSelected;

    	private int artMstId;
    	private bool isNowOnSummon;
        private bool isOwnSummoned;
        private bool isSameKindSummoned;

        public int ArtMstId
        {
            get { return this.artMstId; }
        }

        public void Init(int artMstId, Sprite sprite, string text)
    	{
    		this.artMstId = artMstId;
    		this.artImage.sprite = sprite;
    		this.artButtonText.text = text;
    	}

   		public void SetArtButton(bool isNowOnSummon,bool isOwnSummoned,bool isSameKindSummoned){
    		this.isNowOnSummon = isNowOnSummon;
            this.isOwnSummoned = isOwnSummoned;
            this.isSameKindSummoned = isSameKindSummoned;
            // The black mask covers the button when any flag is true; the self-used mark shows
            // only for isSameKindSummoned.
            this.blackMask.SetActive(isOwnSummoned || isNowOnSummon || isSameKindSummoned);
            this.selfUsed.SetActive(isSameKindSummoned);
		}

		public void Close(){
			this.artButtonSelected.SetActive(false);
		}

        public override void Execute(IGvgBattleUiEventHandler controller)
        {
            if (!this.GetComponent<Button>().interactable) return;
            this.artButtonSelected.SetActive (true);
            // The flags go in a different order from SetArtButton's parameters, and all stay false
            // until SetArtButton is called.
            controller.OnShowConfirmArt(artMstId,isSameKindSummoned,isNowOnSummon,isOwnSummoned);
        }

}
}
