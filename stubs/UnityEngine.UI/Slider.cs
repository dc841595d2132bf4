// Stand-in for Unity's UnityEngine.UI.Slider: holds a value kept within min and max (rounded when whole numbers); a change invokes onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Only the value is kept here. Unlike Unity's Slider, a change moves no fill rect or handle,
    /// and there is no drag handling, so pointer input never changes the value.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform m_FillRect;

        [SerializeField] private float m_MinValue = 0;

        [SerializeField] private float m_MaxValue = 1;

        [SerializeField] private bool m_WholeNumbers = false;

        [SerializeField] protected float m_Value;

        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public RectTransform fillRect { get { return m_FillRect; } set { m_FillRect = value; } }

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; Set(m_Value, true); } }

        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; Set(m_Value, true); } }

        public bool wholeNumbers { get { return m_WholeNumbers; } set { m_WholeNumbers = value; Set(m_Value, true); } }

        public virtual float value { get { return m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; } set { Set(value, true); } }

        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0 : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }

        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

        private float ClampValue(float input)
        {
            float newValue = Mathf.Clamp(input, minValue, maxValue);
            if (wholeNumbers) newValue = Mathf.Round(newValue);
            return newValue;
        }

        protected virtual void Set(float input, bool sendCallback)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue) return;
            m_Value = newValue;
            if (sendCallback) m_OnValueChanged.Invoke(newValue);
        }
    }
}
