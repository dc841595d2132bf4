using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace RenvaNix.Core.Extension
{
	/// <summary>
	/// Short forms of ExecuteEvents: send an event-handler call to a GameObject, or up the
	/// hierarchy from a component, without building the event data.
	/// </summary>
	public static class EventSystemExtension
	{
		/// <summary>
		/// Calls functor on the components of target that implement T.
		/// </summary>
		public static bool Execute<T>(this GameObject target, UnityEngine.EventSystems.ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
		{
			return UnityEngine.EventSystems.ExecuteEvents.Execute<T>(target, null, functor);
		}

		/// <summary>
		/// Calls functor on the first object implementing T, from the component's own GameObject
		/// up through its parents (the scene root holds the controller).
		/// </summary>
		public static GameObject Execute<T>(this Component component, UnityEngine.EventSystems.ExecuteEvents.EventFunction<T> functor) where T : IEventSystemHandler
		{
			return UnityEngine.EventSystems.ExecuteEvents.ExecuteHierarchy<T>(component.gameObject, null, functor);
		}

		/// <summary>
		/// Calls action with each component of target that implements T.
		/// </summary>
		public static bool ExecuteEvents<T>(this GameObject target, Action<T> action) where T : IEventSystemHandler
		{
			return UnityEngine.EventSystems.ExecuteEvents.Execute<T>(target, null, (handler, eventData) => action(handler));
		}
	}
}
