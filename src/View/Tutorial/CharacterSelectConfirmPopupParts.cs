/*
 * Popup that, when shown, sets up the large Spine character for the given master ID on the PopupUI
 * layer and then hands off to the base PopupView display.
 */
namespace Alice.View.Tutorial
{
    using UnityEngine;
    using System;
    using Alice.View.Common;
    using Alice.View.CharacterSpine;
    using Alice.Config;

    public class CharacterSelectConfirmPopupParts : PopupView
    {
        public class InitData
        {
            public int characterMstId;
        }

        [SerializeField]
        private CharacterSpineLParts characterSpineLParts;

        public override void Show<T>(Transform container, T data, Action action)
        {
            var _data = data as InitData;
            // data must be an InitData; any other type leaves _data null and this line throws
            // before the popup is shown.
            Initialize(_data.characterMstId);
            base.Show(container, data, action);
        }

        private void Initialize(int characterMstId)
        {
            characterSpineLParts.SetupWithLayer(characterMstId, AppDefine.LayerType.PopupUI, AppDefine.LayerType.PopupUI);
        }
    }
}
