// Stand-in for Unity's UnityEngine.UI.Toggle: holds isOn; a change (set or click) invokes onValueChanged with the new value.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Toggle, there is no ToggleGroup and no checkmark graphic, so a change only
    /// sets isOn and invokes onValueChanged. A null event counts as a left click here, whereas
    /// Unity reads its button.
    /// </summary>
    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }

        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (sendCallback) onValueChanged.Invoke(m_IsOn);
        }

        private void InternalToggle()
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            InternalToggle();
        }

        public virtual void OnSubmit(BaseEventData eventData) { InternalToggle(); }
    }
}
