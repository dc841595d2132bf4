/*
 * Connection slots for calculators. An input slot holds one branch id that is resolved through its
 * state machine, and an output slot lists several branch ids. The generic input slot reads a typed
 * value from its branch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Arbor
{
	[System.Serializable]
	public abstract class CalculatorSlot
	{
		public	ArborFSMInternal	stateMachine;
		public	Rect				position;
		public	abstract	SlotType	slotType	{ get; }
		public abstract	Type		dataType	{ get; }
		
		protected CalculatorSlot()
		{
		}
	}

	[System.Serializable]
	public abstract class InputSlot : CalculatorSlot
	{
		public override SlotType slotType { get { return SlotType.Input; } }
		
		public	int	branchID;
		
		/// <summary>
		/// Yields null when no state machine is set, so GetValue then returns false.
		/// </summary>
		public	CalculatorBranch	branch	{ get { return (stateMachine != null) ? stateMachine.GetCalculatorBranchFromID(branchID) : null; } }
		
		protected InputSlot()
		{
		}
	}

	[System.Serializable]
	public abstract class InputSlot<T> : InputSlot
	{
		public override Type dataType { get { return typeof(T); } }
		
		protected InputSlot()
		{
		}

		/// <summary>
		/// Leaves value untouched and returns false when there is no branch or its value is null.
		/// Otherwise it casts, which throws if the stored object is not a T. Reading branch.value
		/// twice runs the out calculator's Calculate twice.
		/// </summary>
		public	bool	GetValue(ref T value)
		{
			CalculatorBranch calculatorBranch = branch;
			if (calculatorBranch == null)
			{
				return false;
			}

			if (calculatorBranch.value == null)
			{
				return false;
			}

			value = (T)calculatorBranch.value;
			return true;
		}
	}

	[System.Serializable]
	public abstract class OutputSlot : CalculatorSlot
	{
		public override SlotType slotType { get { return SlotType.Output; } }

		public	List<int>	branchIDs	= new List<int>();
		
		protected OutputSlot()
		{
		}
	}
}
