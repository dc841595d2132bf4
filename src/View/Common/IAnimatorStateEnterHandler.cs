using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Common
{
	/// <summary>
	/// Receives the animator state entered, relayed by AnimatorEventRelay.
	/// </summary>
	public interface IAnimatorStateEnterHandler : IEventSystemHandler
	{
		void OnStateEnter(AnimatorStateInfo state, int layer);
	}
}
