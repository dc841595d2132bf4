// Stand-in for Unity's UnityEngine.EventSystems.ExecuteEvents: sends an event to the components of a GameObject that implement a handler interface (Execute), or to the first such object up its parents (ExecuteHierarchy).
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            if ((data as T) == null)
                throw new ArgumentException(String.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            return data as T;
        }

        private static readonly EventFunction<IPointerEnterHandler> s_PointerEnterHandler = (handler, eventData) => handler.OnPointerEnter(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IPointerExitHandler> s_PointerExitHandler = (handler, eventData) => handler.OnPointerExit(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IPointerDownHandler> s_PointerDownHandler = (handler, eventData) => handler.OnPointerDown(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IPointerUpHandler> s_PointerUpHandler = (handler, eventData) => handler.OnPointerUp(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IPointerClickHandler> s_PointerClickHandler = (handler, eventData) => handler.OnPointerClick(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IInitializePotentialDragHandler> s_InitializePotentialDragHandler = (handler, eventData) => handler.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IBeginDragHandler> s_BeginDragHandler = (handler, eventData) => handler.OnBeginDrag(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IDragHandler> s_DragHandler = (handler, eventData) => handler.OnDrag(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IEndDragHandler> s_EndDragHandler = (handler, eventData) => handler.OnEndDrag(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<IScrollHandler> s_ScrollHandler = (handler, eventData) => handler.OnScroll(ValidateEventData<PointerEventData>(eventData));
        private static readonly EventFunction<ISelectHandler> s_SelectHandler = (handler, eventData) => handler.OnSelect(eventData);
        private static readonly EventFunction<IDeselectHandler> s_DeselectHandler = (handler, eventData) => handler.OnDeselect(eventData);
        /// <summary>
        /// Unlike Unity, this stub has no drop, move, cancel or update-selected event functions, so
        /// handlers for those events cannot be reached through it.
        /// </summary>
        private static readonly EventFunction<ISubmitHandler> s_SubmitHandler = (handler, eventData) => handler.OnSubmit(eventData);

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get { return s_PointerEnterHandler; } }
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get { return s_PointerExitHandler; } }
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get { return s_PointerDownHandler; } }
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get { return s_PointerUpHandler; } }
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get { return s_PointerClickHandler; } }
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get { return s_InitializePotentialDragHandler; } }
        public static EventFunction<IBeginDragHandler> beginDragHandler { get { return s_BeginDragHandler; } }
        public static EventFunction<IDragHandler> dragHandler { get { return s_DragHandler; } }
        public static EventFunction<IEndDragHandler> endDragHandler { get { return s_EndDragHandler; } }
        public static EventFunction<IScrollHandler> scrollHandler { get { return s_ScrollHandler; } }
        public static EventFunction<ISelectHandler> selectHandler { get { return s_SelectHandler; } }
        public static EventFunction<IDeselectHandler> deselectHandler { get { return s_DeselectHandler; } }
        public static EventFunction<ISubmitHandler> submitHandler { get { return s_SubmitHandler; } }

        // As in Unity: a component takes part when it implements T and, if it is a Behaviour, is active and enabled.
        private static bool ShouldSendToComponent<T>(Component component) where T : IEventSystemHandler
        {
            if (!(component is T)) return false;
            Behaviour behaviour = component as Behaviour;
            return behaviour == null || behaviour.isActiveAndEnabled;
        }

        private static List<T> GetEventList<T>(GameObject go) where T : IEventSystemHandler
        {
            List<T> results = new List<T>();
            if (go == null || !go.activeInHierarchy) return results;
            foreach (Component component in go.GetComponents<Component>())
                if (ShouldSendToComponent<T>(component))
                    results.Add((T)(object)component);
            return results;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = GetEventList<T>(target);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null) Execute(handler, eventData, callbackFunction);
            return handler;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return GetEventList<T>(go).Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject))
                    return t.gameObject;
            return null;
        }
    }
}
