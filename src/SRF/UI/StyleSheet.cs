/*
 * Asset that maps keys to styles through two parallel serialized lists matched by index, with a
 * parent sheet as fallback.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SRF.UI {
    [System.Serializable]
    public class StyleSheet : ScriptableObject {
        [SerializeField]
        public StyleSheet Parent;

        [SerializeField]
        private List<string> _keys = new List<string>();

        [SerializeField]
        private List<Style> _styles = new List<Style>();

        public Style GetStyle(string key, bool searchParent = true) {
            int index = _keys.IndexOf(key);

            if (index < 0) {
                if (searchParent && Parent != null) {
                    // The recursive call keeps the default searchParent of true, so the whole
                    // parent chain is searched.
                    return Parent.GetStyle(key);
                }

                return null;
            }

            return _styles[index];
        }
    }
}
