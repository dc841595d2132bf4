// Stand-in for Unity's UnityEngine.UI.InputField: holds the text (cut to the character limit and passed through onValidateInput), shows it on its text component and the placeholder when empty; a change invokes onValueChanged, the end of an edit onEndEdit.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;

        [SerializeField] protected Graphic m_Placeholder;

        [SerializeField] private int m_CharacterLimit = 0;

        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        private OnValidateInput m_OnValidateInput;

        [SerializeField] protected string m_Text = string.Empty;

        protected int m_CaretPosition = 0;

        protected int m_CaretSelectPosition = 0;

        public Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; UpdateLabel(); } }

        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; UpdateLabel(); } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set
            {
                m_CharacterLimit = Math.Max(0, value);
                if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text.Substring(0, m_CharacterLimit);
            }
        }

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        public OnValidateInput onValidateInput { get { return m_OnValidateInput; } set { m_OnValidateInput = value; } }

        public string text
        {
            get { return m_Text; }
            set { SetText(value, true); }
        }

        private void SetText(string value, bool sendCallback)
        {
            if (m_Text == value) return;
            if (value == null) value = "";
            // Unlike Unity, null characters are not stripped first and there is no built-in
            // character validation; only onValidateInput filters the text.
            if (m_OnValidateInput != null)
            {
                string validated = "";
                for (int i = 0; i < value.Length; ++i)
                {
                    if (m_CharacterLimit > 0 && validated.Length >= m_CharacterLimit) break;
                    char c = m_OnValidateInput(validated, validated.Length, value[i]);
                    if (c != 0) validated += c;
                }
                m_Text = validated;
            }
            else
            {
                m_Text = m_CharacterLimit > 0 && value.Length > m_CharacterLimit ? value.Substring(0, m_CharacterLimit) : value;
            }
            if (m_CaretPosition > m_Text.Length) m_CaretPosition = m_CaretSelectPosition = m_Text.Length;
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
            UpdateLabel();
        }

        public int caretPosition
        {
            get { return m_CaretSelectPosition; }
            set { selectionAnchorPosition = value; selectionFocusPosition = value; }
        }

        public int selectionAnchorPosition
        {
            get { return m_CaretPosition; }
            set { m_CaretPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public int selectionFocusPosition
        {
            get { return m_CaretSelectPosition; }
            set { m_CaretSelectPosition = Mathf.Clamp(value, 0, m_Text.Length); }
        }

        public void MoveTextEnd(bool shift)
        {
            int position = m_Text.Length;
            if (shift)
            {
                m_CaretSelectPosition = position;
            }
            else
            {
                m_CaretPosition = position;
                m_CaretSelectPosition = position;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        /// <summary>
        /// The label gets the raw text; Unity's InputField masks it for password content and
        /// scrolls it to keep the caret in view.
        /// </summary>
        protected void UpdateLabel()
        {
            if (m_TextComponent != null) m_TextComponent.text = m_Text;
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
    }
}
