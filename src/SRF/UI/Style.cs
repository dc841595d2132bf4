/*
 * Serializable set of UI state colors and a sprite; Copy builds a new instance and fills it
 * through CopyFrom.
 */
using System;
using UnityEngine;

namespace SRF.UI {
    [Serializable]
    public class Style {
        public Color ActiveColor = Color.white;
        public Color DisabledColor = Color.white;
        public Sprite Image;
        public Color HoverColor = Color.white;
        public Color NormalColor = Color.white;

        public Style Copy() {
            var style = new Style();
            style.CopyFrom(this);
            return style;
        }

        public void CopyFrom(Style style) {
            // The sprite reference is shared with the source, while each Color, being a struct, is
            // copied by value.
            Image = style.Image;
            NormalColor = style.NormalColor;
            HoverColor = style.HoverColor;
            ActiveColor = style.ActiveColor;
            DisabledColor = style.DisabledColor;
        }
    }
}
