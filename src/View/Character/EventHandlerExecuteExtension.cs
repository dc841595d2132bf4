namespace Alice.View.Character
{
    using Alice.Controller.Common;
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// Short forms of ExecuteEvents.Execute used by the character views: on a GameObject the event
    /// goes to that object; from a view it goes to the scene's controller, as the buttons send it.
    /// </summary>
    public static class EventHandlerExecuteExtension
    {
        public static bool Execute<T>(this GameObject target, ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
        {
            return ExecuteEvents.Execute<T>(target, null, functor);
        }

        public static bool Execute<T>(this Component view, ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
        {
            return ExecuteEvents.Execute<T>(BaseController.Instance.gameObject, null, functor);
        }
    }
}
