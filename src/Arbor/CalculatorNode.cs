/*
 * A graph node that owns one Calculator, built from the node's id and a type. CreateCalculator
 * replaces that Calculator. Move hands it to another state machine, and ForceRebuild swaps it for
 * the object that has the same instance id. Move and ForceRebuild run only in the editor outside
 * play mode.
 */
using System;
using UnityEngine;

namespace Arbor
{
	[System.Serializable]
	public sealed class CalculatorNode : Node
	{
		public	delegate	UnityEngine.Object	InstanceIDToObject(int instanceID);

		public	int			calculatorID	{ get { return _CalculatorID; } }

		public	Calculator	calculator		{ get { return _Calculator; } }
		
		[SerializeField]
		private int _CalculatorID;

		[SerializeField]
		private Calculator _Calculator;
		
		public CalculatorNode(ArborFSMInternal stateMachine, int calculatorID, System.Type calculatorType) : base(stateMachine)
		{
			_CalculatorID = calculatorID;
			_Calculator = Calculator.Create(stateMachine, calculatorID, calculatorType);
		}

		public	Calculator	CreateCalculator(System.Type calculatorType)
		{
			_Calculator = Calculator.Create(stateMachine, _CalculatorID, calculatorType);
			return _Calculator;
		}

		public void Move(ArborFSMInternal stateMachine)
		{
			if (!(UnityEngine.Application.isEditor) || UnityEngine.Application.isPlaying)
			{
				throw new System.NotSupportedException();
			}

			_StateMachine = stateMachine;

			// The old calculator is kept in a local and the field is cleared before
			// ComponentUtility.MoveCalculator receives this node and that calculator.
			Calculator calculator = _Calculator;
			_Calculator = null;
			ComponentUtility.MoveCalculator(this, calculator);
		}

		public void ForceRebuild(InstanceIDToObject instanceIDToObject)
		{
			if (!(UnityEngine.Application.isEditor) || UnityEngine.Application.isPlaying)
			{
				throw new System.NotSupportedException();
			}
			
			// A null field throws here because GetInstanceID is called on it. A returned object
			// that is not a Calculator throws on the cast.
			_Calculator = (Calculator)instanceIDToObject(_Calculator.GetInstanceID());
		}
	}
}
