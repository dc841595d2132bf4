// Stand-in for Arbor's StateBehaviour: a component on the state machine's GameObject that is enabled, and told, as its state begins and ends.
using UnityEngine;

namespace Arbor
{
	public class StateBehaviour : MonoBehaviour
	{
		[SerializeField]
		private ArborFSMInternal _StateMachine;

		[SerializeField]
		private int _StateID;

		private State _State;
		private bool _Awaked;
		private bool _Active;

		public ArborFSMInternal stateMachine
		{
			get { return _StateMachine; }
		}

		public int stateID
		{
			get { return _StateID; }
		}

		public State state
		{
			get
			{
				if (_State == null && _StateMachine != null)
				{
					_State = _StateMachine.GetStateFromID(_StateID);
				}
				return _State;
			}
		}

		internal void Attach(ArborFSMInternal stateMachine, State state)
		{
			_StateMachine = stateMachine;
			_StateID = state.stateID;
			_State = state;
		}

		/// <summary>Called the first time the state begins, before OnStateBegin.</summary>
		public virtual void OnStateAwake()
		{
		}

		public virtual void OnStateBegin()
		{
		}

		public virtual void OnStateEnd()
		{
		}

		internal void BeginState()
		{
			_Active = true;
			enabled = true;
			if (!_Awaked)
			{
				_Awaked = true;
				OnStateAwake();
			}
			OnStateBegin();
		}

		internal void EndState()
		{
			if (!_Active)
			{
				return;
			}
			_Active = false;
			enabled = false;
			OnStateEnd();
		}

		/// <summary>Transition along a StateLink (declared in src/Arbor).</summary>
		public bool Transition(object nextStateLink)
		{
			return _StateMachine != null && _StateMachine.Transition(nextStateLink);
		}

		public bool Transition(State nextState)
		{
			return _StateMachine != null && _StateMachine.Transition(nextState);
		}

		public bool Transition(State nextState, bool immediateTransition)
		{
			return _StateMachine != null && _StateMachine.Transition(nextState, immediateTransition);
		}

		public bool Transition(int nextStateID)
		{
			return _StateMachine != null && _StateMachine.Transition(nextStateID);
		}

		public bool Transition(int nextStateID, bool immediateTransition)
		{
			return _StateMachine != null && _StateMachine.Transition(nextStateID, immediateTransition);
		}
	}
}
