/*
 * Drives the attribute filter row of the refine popup, where each of three attributes has an
 * enable object and a disable object. Pressing an enable object selects that attribute as type 1,
 * 2 or 3, and pressing the disable object clears it to 0. Either way the choice is written to the
 * popup's AttributeType before the objects are toggled, so at most one attribute shows as
 * selected.
 */
using UnityEngine;

namespace Alice.View.Card.RefinePopup
{
    /// <summary>
    /// "絞り込み"属性ボタン
    /// </summary>
    public class CardRefineAttributeParts : MonoBehaviour
    {
        /// <summary>
        /// 炎 押下不可
        /// </summary>
        [SerializeField]
        private GameObject attributeFireDisableButton;

        /// <summary>
        /// 炎 押下可能
        /// </summary>
        [SerializeField]
        private GameObject attributeFireEnableButton;

        /// <summary>
        /// 水 押下不可
        /// </summary>
        [SerializeField]
        private GameObject attributeWaterDisableButton;

        /// <summary>
        /// 水 押下可能
        /// </summary>
        [SerializeField]
        private GameObject attributeWaterEnableButton;

        /// <summary>
        /// 風 押下不可
        /// </summary>
        [SerializeField]
        private GameObject attributeWindDisableButton;

        /// <summary>
        /// 風 押下可能
        /// </summary>
        [SerializeField]
        private GameObject attributeWindEnableButton;

        /// <summary>
        /// Reset
        /// </summary>
        void Reset()
        {
            // Unity calls Reset in the editor when the component is added or reset. It shows every
            // enable object, the same state SetButtonStatus(0) produces.
            this.attributeFireDisableButton.SetActive(false);
            this.attributeFireEnableButton.SetActive(true);
            this.attributeWaterDisableButton.SetActive(false);
            this.attributeWaterEnableButton.SetActive(true);
            this.attributeWindDisableButton.SetActive(false);
            this.attributeWindEnableButton.SetActive(true);
        }

        /// <summary>
        /// ボタンステータスセット
        /// </summary>
        /// <param name="attributeType"></param>
        public void SetButtonStatus(int attributeType)
        {
            // Each pair is exclusive: for 2, only the water disable object is on, and fire and
            // wind show their enable objects. Any value outside 1 to 3 shows all three enable
            // objects.
            this.attributeFireDisableButton.SetActive(attributeType == 1);
            this.attributeFireEnableButton.SetActive(attributeType != 1);
            this.attributeWaterDisableButton.SetActive(attributeType == 2);
            this.attributeWaterEnableButton.SetActive(attributeType != 2);
            this.attributeWindDisableButton.SetActive(attributeType == 3);
            this.attributeWindEnableButton.SetActive(attributeType != 3);
        }

        /// <summary>
        /// 炎 絞り込みボタン
        /// </summary>
        public void OnFireEnableButton()
        {
            OnSetButton(1);
        }

        /// <summary>
        /// 水 絞り込みボタン
        /// </summary>
        public void OnWaterEnableButton()
        {
            OnSetButton(2);
        }

        /// <summary>
        /// 風 絞り込みボタン
        /// </summary>
        public void OnWindEnableButton()
        {
            OnSetButton(3);
        }

        /// <summary>
        /// 属性 押下不可ボタン
        /// </summary>
        public void OnDisableButton()
        {
            // Zero matches no pair, so this clears the attribute selection.
            OnSetButton(0);
        }

        /// <summary>
        /// "絞り込み"押下時処理
        /// </summary>
        /// <param name="attributeType"></param>
        void OnSetButton(int attributeType)
        {
            // This searches this object and its ancestors, so a popup must sit above this
            // component or the next line throws.
            CardRefinePopupParts cardRefinePopupParts =  this.GetComponentInParent<CardRefinePopupParts>();
            cardRefinePopupParts.AttributeType = attributeType;
            SetButtonStatus(attributeType);
        }
    }
}
