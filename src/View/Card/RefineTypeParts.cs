using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Card
{
    /// <summary>
    /// 絞り込みの種別ボタン群 (one toggle a value of TType, in the enum's order). The chosen
    /// values are kept in TypeDic, which the OK button copies into the list model.
    /// </summary>
    public abstract class RefineTypeParts<TType> : MonoBehaviour where TType : struct
    {
        /// <summary>
        /// 種別ボタン (index = position of the value in the enum)
        /// </summary>
        [SerializeField]
        private Toggle[] typeToggles = new Toggle[0];

        private readonly TType[] types = (TType[])Enum.GetValues(typeof(TType));
        private bool isSetting;

        protected Dictionary<TType, bool> TypeDic { get; private set; }

        protected RefineTypeParts()
        {
            TypeDic = types.ToDictionary(type => type, type => false);
        }

        void Awake()
        {
            for (int i = 0; i < typeToggles.Length && i < types.Length; i++)
            {
                TType type = types[i];
                typeToggles[i].onValueChanged.AddListener(isOn => OnSetTypeButton(type, isOn));
            }
        }

        /// <summary>
        /// Shows the choices held in dic; the dictionary is copied, so the model changes only on OK.
        /// </summary>
        protected void SetButtonList(Dictionary<TType, bool> dic)
        {
            TypeDic = types.ToDictionary(type => type, type => dic != null && dic.ContainsKey(type) && dic[type]);
            UpdateButtons();
        }

        /// <summary>
        /// 全解除
        /// </summary>
        public void OnSetAllResetButton()
        {
            TypeDic = types.ToDictionary(type => type, type => false);
            UpdateButtons();
        }

        /// <summary>
        /// A filter turned on clears the material-only choice of the popup.
        /// </summary>
        private void OnSetTypeButton(TType type, bool isOn)
        {
            if (isSetting)
            {
                return;
            }
            TypeDic[type] = isOn;
            if (isOn)
            {
                CardRefinePopupParts cardRefinePopupParts = GetComponentInParent<CardRefinePopupParts>();
                if (cardRefinePopupParts != null)
                {
                    cardRefinePopupParts.SetIsOnlyMaterial(false);
                }
            }
        }

        private void UpdateButtons()
        {
            isSetting = true;
            for (int i = 0; i < typeToggles.Length && i < types.Length; i++)
            {
                typeToggles[i].isOn = TypeDic[types[i]];
            }
            isSetting = false;
        }
    }
}
