// Stand-in for Arbor's State: a named state of an ArborFSM and the StateBehaviours that run while it is current.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arbor
{
	[Serializable]
	public sealed class State
	{
		public string name = "New State";

		[SerializeField]
		private int _StateID;

		[SerializeField]
		private ArborFSMInternal _StateMachine;

		[SerializeField]
		private List<StateBehaviour> _Behaviours = new List<StateBehaviour>();

		public State(int stateID, ArborFSMInternal stateMachine)
		{
			_StateID = stateID;
			_StateMachine = stateMachine;
		}

		public int stateID
		{
			get { return _StateID; }
		}

		public ArborFSMInternal stateMachine
		{
			get { return _StateMachine; }
		}

		public StateBehaviour[] behaviours
		{
			get { return _Behaviours.ToArray(); }
		}

		/// <summary>
		/// Adds a behaviour of the given type to the state machine's GameObject, disabled until
		/// its state begins.
		/// </summary>
		public StateBehaviour AddBehaviour(Type type)
		{
			StateBehaviour behaviour = (StateBehaviour)_StateMachine.gameObject.AddComponent(type);
			behaviour.enabled = false;
			behaviour.Attach(_StateMachine, this);
			_Behaviours.Add(behaviour);
			return behaviour;
		}

		public T AddBehaviour<T>() where T : StateBehaviour
		{
			return (T)AddBehaviour(typeof(T));
		}

		public T GetBehaviour<T>() where T : StateBehaviour
		{
			foreach (StateBehaviour behaviour in _Behaviours)
			{
				T t = behaviour as T;
				if (t != null)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>Begins each behaviour in order; stops early once an immediate transition is asked for.</summary>
		internal void Begin(Func<bool> transitionPending)
		{
			foreach (StateBehaviour behaviour in _Behaviours.ToArray())
			{
				if (behaviour == null)
				{
					continue;
				}
				behaviour.Attach(_StateMachine, this);
				behaviour.BeginState();
				if (transitionPending())
				{
					return;
				}
			}
		}

		internal void End()
		{
			foreach (StateBehaviour behaviour in _Behaviours.ToArray())
			{
				if (behaviour != null)
				{
					behaviour.EndState();
				}
			}
		}
	}
}
