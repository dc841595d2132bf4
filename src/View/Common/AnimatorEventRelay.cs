using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Common
{
	/// <summary>
	/// Put on the object with the Animator. The animator's state behaviours call OnStateEnter and
	/// OnStateExit here, and each goes to the handlers on this object and its parents.
	/// </summary>
	public class AnimatorEventRelay : MonoBehaviour
	{
		public void OnStateEnter(AnimatorStateInfo state, int layer)
		{
			ExecuteEvents.ExecuteHierarchy<IAnimatorStateEnterHandler>(gameObject, null, (handler, data) => handler.OnStateEnter(state, layer));
		}

		public void OnStateExit(AnimatorStateInfo state, int layer)
		{
			ExecuteEvents.ExecuteHierarchy<IAnimatorStateExitHandler>(gameObject, null, (handler, data) => handler.OnStateExit(state, layer));
		}
	}
}
