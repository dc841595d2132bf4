// Stand-in for Arbor's Calculator, Node, Bezier2D and ComponentUtility: calculator components that recompute their outputs when an input changed.
using System;
using UnityEngine;

namespace Arbor
{
	public class Calculator : MonoBehaviour
	{
		[SerializeField]
		private ArborFSMInternal _StateMachine;

		[SerializeField]
		private int _CalculatorID;

		private bool _Dirty = true;

		public ArborFSMInternal stateMachine
		{
			get { return _StateMachine; }
		}

		public int calculatorID
		{
			get { return _CalculatorID; }
		}

		public static Calculator Create(ArborFSMInternal stateMachine, int calculatorID, Type calculatorType)
		{
			Calculator calculator = (Calculator)stateMachine.gameObject.AddComponent(calculatorType);
			calculator._StateMachine = stateMachine;
			calculator._CalculatorID = calculatorID;
			return calculator;
		}

		public void SetDirty()
		{
			_Dirty = true;
		}

		/// <summary>Runs OnCalculate when an input changed since the last calculation.</summary>
		public void Calculate()
		{
			if (!_Dirty)
			{
				return;
			}
			_Dirty = false;
			OnCalculate();
		}

		public virtual void OnCalculate()
		{
		}
	}

	[Serializable]
	public class Node
	{
		[SerializeField]
		protected ArborFSMInternal _StateMachine;

		public ArborFSMInternal stateMachine
		{
			get { return _StateMachine; }
		}

		public Node(ArborFSMInternal stateMachine)
		{
			_StateMachine = stateMachine;
		}
	}

	[Serializable]
	public class Bezier2D
	{
		public Vector2 startPosition;
		public Vector2 startControl;
		public Vector2 endControl;
		public Vector2 endPosition;
	}

	public static class ComponentUtility
	{
		/// <summary>
		/// Moving a calculator between state machines is an editor action (CalculatorNode.Move
		/// throws outside the editor), so the player never gets here.
		/// </summary>
		public static void MoveCalculator(Node node, Calculator calculator)
		{
		}
	}
}
