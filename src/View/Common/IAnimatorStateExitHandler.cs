using UnityEngine;
using UnityEngine.EventSystems;

namespace Alice.View.Common
{
	/// <summary>
	/// Receives the animator state left, relayed by AnimatorEventRelay.
	/// </summary>
	public interface IAnimatorStateExitHandler : IEventSystemHandler
	{
		void OnStateExit(AnimatorStateInfo state, int layer);
	}
}
