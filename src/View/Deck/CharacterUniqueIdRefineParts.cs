/*
 * Builds one toggle per distinct character unique id from the character repository and keeps a
 * dictionary of which ids are checked. Setup creates the toggles once. SetButtonList loads the
 * checked state from a CharacterListExtensionModel and OnSetAllResetButton clears it; both rebuild
 * the dictionary and push it to the toggles through UpdateButtons. User clicks reach the
 * dictionary through each toggle's listener. The isSetting flag stops the listener calls fired by
 * UpdateButtons from writing back while the dictionary is being applied.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Model.Character;
using Aries.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Deck
{
    /// <summary>
    /// キャラクター一覧のキャラクター絞り込み：キャラクターごとのトグル。選択はOKまでモデルに書かない
    /// </summary>
    public class CharacterUniqueIdRefineParts : MonoBehaviour
    {
        [SerializeField]
        private Toggle characterTogglePrefab;

        [SerializeField]
        private Transform toggleParent;

        private readonly Dictionary<int, Toggle> toggleDic = new Dictionary<int, Toggle>();

        /// <summary>
        /// True only inside UpdateButtons, so OnSetCharacterButton ignores the onValueChanged calls
        /// that setting isOn from code triggers.
        /// </summary>
        private bool isSetting;

        public Dictionary<int, bool> isCharacterUniqueIdTypeDic { get; private set; }

        /// <summary>
        /// キャラクターごとのトグルを作る
        /// </summary>
        public void Setup()
        {
            if (isCharacterUniqueIdTypeDic == null)
            {
                isCharacterUniqueIdTypeDic = new Dictionary<int, bool>();
            }
            // Toggles already exist when Setup has run before; returning keeps a second call from
            // adding duplicate toggles or resetting the checked states.
            if (toggleDic.Count > 0)
            {
                return;
            }
            var characterList = AriesSingleton<CharacterModelRepository>.Instance.GetListByCharacterUniqueId();
            foreach (var characterModel in characterList)
            {
                var uniqueId = characterModel.CharacterUniqueId;
                // If several models share a unique id, only the first one makes the toggle and
                // gives its label.
                if (toggleDic.ContainsKey(uniqueId))
                {
                    continue;
                }
                var toggle = Instantiate(characterTogglePrefab);
                toggle.transform.SetParent(toggleParent != null ? toggleParent : transform, false);
                toggle.gameObject.SetActive(true);
                var label = toggle.GetComponentInChildren<Text>();
                if (label != null)
                {
                    label.text = characterModel.CharacterUniqueName;
                }
                // uniqueId is a per-iteration local, so each listener reports its own id.
                toggle.onValueChanged.AddListener(isOn => OnSetCharacterButton(uniqueId, isOn));
                toggleDic.Add(uniqueId, toggle);
                isCharacterUniqueIdTypeDic[uniqueId] = false;
            }
        }

        public void SetButtonList(CharacterListExtensionModel characterListExtensionModel)
        {
            // An id that is missing or false in the model becomes false, and model ids with no
            // toggle are dropped: model {3:true, 9:true} with toggles 3 and 5 gives {3:true,
            // 5:false}.
            isCharacterUniqueIdTypeDic = toggleDic.Keys.ToDictionary(id => id,
                id => characterListExtensionModel.isCharacterUniqueIdTypeDic.ContainsKey(id) && characterListExtensionModel.isCharacterUniqueIdTypeDic[id]);
            UpdateButtons();
        }

        /// <summary>
        /// 全解除
        /// </summary>
        public void OnSetAllResetButton()
        {
            isCharacterUniqueIdTypeDic = toggleDic.Keys.ToDictionary(id => id, id => false);
            UpdateButtons();
        }

        private void OnSetCharacterButton(int uniqueId, bool isOn)
        {
            if (!isSetting)
            {
                isCharacterUniqueIdTypeDic[uniqueId] = isOn;
            }
        }

        private void UpdateButtons()
        {
            isSetting = true;
            foreach (var pair in toggleDic)
            {
                pair.Value.isOn = isCharacterUniqueIdTypeDic[pair.Key];
            }
            isSetting = false;
        }
    }
}
