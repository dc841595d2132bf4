using UniRx;
using UnityEngine;

namespace RenvaNix.Core.Observable
{
	/// <summary>
	/// A state machine behaviour that publishes the state machine's exit as an observable
	/// (the value is the exited state machine's path hash).
	/// </summary>
	public class StateMachineObservables : StateMachineBehaviour
	{
		private readonly Subject<int> onStateMachineExit = new Subject<int>();

		public IObservable<int> OnStateMachineExitObservable
		{
			get { return onStateMachineExit; }
		}

		public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
		{
			onStateMachineExit.OnNext(stateMachinePathHash);
		}
	}
}
