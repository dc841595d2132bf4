/*
 * Filter popup with a weapon-type part and a character part. Show stores the InitData, sets up the
 * character part, then fills both parts' buttons from the extension model that InitData looked up
 * when it was built, and finally shows the popup. OnResetButton clears the selections in both
 * parts together.
 */
using System;
using Alice.Model.Character;
using Alice.View.Character;
using Aries.Common;
using UnityEngine;

namespace Alice.View.Deck
{
    /// <summary>
    /// 勇者で絞り込みポップアップパーツ.
    /// </summary>
    public class DeckCardRefinePopupParts : Common.PopupView
    {
        // 武器種絞り込みパーツ.
        [HeaderAttribute("武器種")]
        [SerializeField]
        private GameObject weaponTypeParts;

        // 絞り込みパーツ表示用キャラクターモデル.
        [HeaderAttribute("キャラクター")]
        [SerializeField]
        private GameObject characterParts;

        // 初期化パラメータ.
        public class InitData
        {
            /// <summary>
            /// The model is fetched from the repository singleton here, so it reflects what the
            /// repository held when the InitData was constructed, not when the popup is shown.
            /// </summary>
            public InitData(CharacterListExtensionMstId characterExtensionMstId)
            {
                this.characterExtensionMstId = characterExtensionMstId;
                this.characterListExtensionModel = AriesSingleton<CharacterListExtensionModelRepository>.Instance.GetByCharacterListExtensionMstId((int)characterExtensionMstId, false);
            }

            // カードリストターゲットID.
            public CharacterListExtensionMstId characterExtensionMstId;

            /// <summary>
            /// Supplies the button lists for both refine parts when the popup is shown.
            /// </summary>
            public CharacterListExtensionModel characterListExtensionModel;
        }

        // 初期化パラメータ.
        public InitData initData { get; set; }

        /// <summary>
        /// 表示.
        /// </summary>
        /// <typeparam name="T">パラメータ型.</typeparam>
        /// <param name="container">表示エリアオブジェ.</param>
        /// <param name="data">パラメータ.</param>
        /// <param name="action">終了時アクション.</param>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // A null argument returns before anything is stored or shown, so the popup stays
            // hidden.
            if (data == null)
            {
                return;
            }

            // 初期化パラメータ保存.
            this.initData = (object)data as InitData;

            // The character part's Setup runs before its buttons are filled from the model.
            characterParts.GetComponent<CharacterUniqueIdRefineParts>().Setup();

            // data must be an InitData; any other type leaves initData null after the as-cast, and
            // this dereference then fails.
            SetCharacterRefinePopupButtonView(initData.characterListExtensionModel);
            DoShow(container, action);
        }

        /// <summary>
        /// リセットボタン
        /// </summary>
        public void OnResetButton()
        {
            // Resets the weapon-type and character selections together, so neither filter is left
            // half-cleared.
            weaponTypeParts.GetComponent<CharacterWeaponRefineParts>().OnSetAllResetButton();
            characterParts.GetComponent<CharacterUniqueIdRefineParts>().OnSetAllResetButton();
        }

        //絞り込みのボタンをViewに配置
        private void SetCharacterRefinePopupButtonView(CharacterListExtensionModel characterListExtensionModel)
        {
            weaponTypeParts.GetComponent<CharacterWeaponRefineParts>().SetButtonList(characterListExtensionModel);
            characterParts.GetComponent<CharacterUniqueIdRefineParts>().SetButtonList(characterListExtensionModel);
        }
    }
}
