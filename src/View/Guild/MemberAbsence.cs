/*
 * Shows a placeholder card image and text, both set once in Start. Each setter logs an error and
 * keeps the old value when given null.
 */
using UnityEngine;
using UnityEngine.UI;


namespace Alice.View.Guild
{
    public class MemberAbsence : MonoBehaviour {
        [SerializeField] private Image mobCharaImage;
        [SerializeField] private Text mobCharaValueText;
        void Start() {
		SetMobCharaImage("BaseCardImage");
		SetMobCharaValueValueText("無意義字串");
	}
        public void SetMobCharaImage(string mobCharaImageNameString) {
            if (mobCharaImageNameString == null) {
                Debug.LogError("画像が存在しない", this);
                return;
            }
			// The sprite is loaded by name from the Resources folder, so "BaseCardImage" loads
			// "Image/Alice/Card/BaseCardImage"; a missing asset leaves the sprite null.
			mobCharaImage.sprite = Resources.Load<Sprite>("Image/Alice/Card/"+mobCharaImageNameString);
        }
        public void SetMobCharaValueValueText(string mobCharaValueString){
            if (mobCharaValueString == null) { 
                Debug.LogError("値が存在しない", this);
                return;
            }
            mobCharaValueText.text = mobCharaValueString;
        }
    }
}
