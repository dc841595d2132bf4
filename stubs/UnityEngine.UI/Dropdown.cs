// Stand-in for Unity's UnityEngine.UI.Dropdown: holds its options and the chosen index; a change invokes onValueChanged, and the caption shows the chosen option's text. No list is opened.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;

            [SerializeField] private Sprite m_Image;

            public OptionData() { }

            public OptionData(string text) { this.text = text; }

            public string text { get { return m_Text; } set { m_Text = value; } }

            public Sprite image { get { return m_Image; } set { m_Image = value; } }
        }

        [Serializable]
        public class OptionDataList
        {
            [SerializeField] private List<OptionData> m_Options = new List<OptionData>();

            public List<OptionData> options { get { return m_Options; } set { m_Options = value; } }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private Text m_CaptionText;

        [SerializeField] private int m_Value;

        [SerializeField] private OptionDataList m_Options = new OptionDataList();

        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public Text captionText { get { return m_CaptionText; } set { m_CaptionText = value; RefreshShownValue(); } }

        public List<OptionData> options
        {
            get { return m_Options.options; }
            set { m_Options.options = value; RefreshShownValue(); }
        }

        public DropdownEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public int value
        {
            get { return m_Value; }
            set { Set(value, true); }
        }

        private void Set(int value, bool sendCallback)
        {
            value = Mathf.Clamp(value, 0, options.Count - 1);
            if (value == m_Value) return;
            m_Value = value;
            RefreshShownValue();
            if (sendCallback) m_OnValueChanged.Invoke(m_Value);
        }

        public void RefreshShownValue()
        {
            // Only the caption text is set here; Unity's Dropdown also shows the chosen option's
            // sprite on its caption image.
            OptionData data = null;
            if (options.Count > 0) data = options[Mathf.Clamp(m_Value, 0, options.Count - 1)];
            if (m_CaptionText != null) m_CaptionText.text = data != null && data.text != null ? data.text : "";
        }

        public void AddOptions(List<OptionData> options)
        {
            this.options.AddRange(options);
            RefreshShownValue();
        }

        public void AddOptions(List<string> options)
        {
            foreach (string option in options) this.options.Add(new OptionData(option));
            RefreshShownValue();
        }

        public void ClearOptions()
        {
            options.Clear();
            m_Value = 0;
            RefreshShownValue();
        }
    }
}
