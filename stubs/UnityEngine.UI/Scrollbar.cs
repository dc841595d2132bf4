// Stand-in for Unity's UnityEngine.UI.Scrollbar: holds value (0..1, in steps when set), size and step count; a change invokes onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private float m_Value;

        [SerializeField] private float m_Size = 0.2f;

        [SerializeField] private int m_NumberOfSteps = 0;

        [SerializeField] private ScrollEvent m_OnValueChanged = new ScrollEvent();

        public float value
        {
            get
            {
                float val = m_Value;
                if (m_NumberOfSteps > 1) val = Mathf.Round(val * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
                return val;
            }
            set { Set(value, true); }
        }

        public float size { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }

        public int numberOfSteps { get { return m_NumberOfSteps; } set { m_NumberOfSteps = value; Set(m_Value, true); } }

        public ScrollEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private void Set(float input, bool sendCallback)
        {
            float currentValue = m_Value;
            m_Value = Mathf.Clamp01(input);
            if (currentValue == value) return;
            // Unity also moves the scrollbar's handle to match at this point; this stub has no
            // handle to move.
            if (sendCallback) m_OnValueChanged.Invoke(value);
        }
    }
}
