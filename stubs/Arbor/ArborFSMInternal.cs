// Stand-in for Arbor's ArborFSMInternal: the state machine component; it begins its start state when it starts, and moves between states as transitions fire.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arbor
{
	/// <summary>
	/// A transition whose link asks for immediateTransition happens at once (after the state
	/// callbacks running now); any other happens in the next LateUpdate.
	/// </summary>
	public class ArborFSMInternal : MonoBehaviour
	{
		[SerializeField]
		private string _FsmName = "";

		[SerializeField]
		private int _StartStateID;

		[SerializeField]
		private List<State> _States = new List<State>();

		// CalculatorBranch and StateLink are declared in src/Arbor, which this assembly cannot
		// name: branches are kept as objects and links are read by their fields.
		[SerializeField]
		private List<object> _CalculatorBranches = new List<object>();

		private State _CurrentState;
		private State _NextState;
		private bool _NextImmediate;
		private bool _Changing;

		public string fsmName
		{
			get { return _FsmName; }
			set { _FsmName = value; }
		}

		public int startStateID
		{
			get { return _StartStateID; }
			set { _StartStateID = value; }
		}

		public State[] states
		{
			get { return _States.ToArray(); }
		}

		public State currentState
		{
			get { return _CurrentState; }
		}

		public State nextState
		{
			get { return _NextState; }
		}

		/// <summary>
		/// Adds a state (what the editor does when a scene is made); the first one added becomes
		/// the start state.
		/// </summary>
		public State CreateState(string name)
		{
			int id = 1;
			foreach (State s in _States)
			{
				id = Math.Max(id, s.stateID + 1);
			}
			State state = new State(id, this);
			state.name = name;
			_States.Add(state);
			if (_States.Count == 1)
			{
				_StartStateID = id;
			}
			return state;
		}

		public State GetStateFromID(int stateID)
		{
			foreach (State state in _States)
			{
				if (state.stateID == stateID)
				{
					return state;
				}
			}
			return null;
		}

		public State FindState(string stateName)
		{
			foreach (State state in _States)
			{
				if (state.name == stateName)
				{
					return state;
				}
			}
			return null;
		}

		/// <summary>The CalculatorBranch (src/Arbor) with the given branchID, or null.</summary>
		public dynamic GetCalculatorBranchFromID(int branchID)
		{
			foreach (object branch in _CalculatorBranches)
			{
				if ((int)FieldOf(branch, "branchID") == branchID)
				{
					return branch;
				}
			}
			return null;
		}

		public void AddCalculatorBranch(object branch)
		{
			_CalculatorBranches.Add(branch);
		}

		static object FieldOf(object o, string name)
		{
			return o.GetType().GetField(name).GetValue(o);
		}

		public bool Transition(State nextState, bool immediateTransition)
		{
			if (nextState == null)
			{
				return false;
			}
			_NextState = nextState;
			_NextImmediate = immediateTransition;
			if (immediateTransition && !_Changing)
			{
				ChangePendingStates();
			}
			return true;
		}

		public bool Transition(State nextState)
		{
			return Transition(nextState, false);
		}

		public bool Transition(int nextStateID, bool immediateTransition)
		{
			return Transition(GetStateFromID(nextStateID), immediateTransition);
		}

		public bool Transition(int nextStateID)
		{
			return Transition(nextStateID, false);
		}

		/// <summary>Transition along a StateLink (src/Arbor): to its stateID, at once if immediateTransition.</summary>
		public bool Transition(object nextStateLink)
		{
			if (nextStateLink == null)
			{
				return false;
			}
			return Transition((int)FieldOf(nextStateLink, "stateID"), (bool)FieldOf(nextStateLink, "immediateTransition"));
		}

		void Start()
		{
			if (_CurrentState == null && _NextState == null)
			{
				Transition(_StartStateID, true);
			}
		}

		void LateUpdate()
		{
			if (_NextState != null && !_Changing)
			{
				ChangePendingStates();
			}
		}

		void OnDestroy()
		{
			if (_CurrentState != null)
			{
				_CurrentState.End();
			}
		}

		/// <summary>
		/// Ends the current state and begins the next; an immediate transition asked for by the
		/// new state's callbacks is carried out in the same call, any other waits for LateUpdate.
		/// </summary>
		void ChangePendingStates()
		{
			_Changing = true;
			try
			{
				int guard = 0;
				do
				{
					State next = _NextState;
					_NextState = null;
					if (_CurrentState != null)
					{
						_CurrentState.End();
					}
					_CurrentState = next;
					next.Begin(() => _NextState != null && _NextImmediate);
				}
				while (_NextState != null && _NextImmediate && guard++ < 100);
			}
			finally
			{
				_Changing = false;
			}
		}
	}
}
