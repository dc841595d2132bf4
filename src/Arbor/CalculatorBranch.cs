/*
 * Links two behaviours: reading value first runs Calculate on outBehaviour when it is a
 * Calculator, and setting value marks inBehaviour dirty when it is one.
 */
using System;
using UnityEngine;

namespace Arbor
{
	[System.Serializable]
	public class CalculatorBranch
	{
		public	int	branchID;
		public bool enabled;
		public object value
		{
			get
			{
				Calculator outCalculator = outBehaviour as Calculator;
				if (outCalculator != null)
				{
					outCalculator.Calculate();
				}
				
				return _Value;
			}
			set
			{
				_Value = value;

				Calculator inCalculator = inBehaviour as Calculator;
				if (inCalculator != null)
				{
					inCalculator.SetDirty();
				}
			}
		}
		public UnityEngine.Object inBehaviour;
		public UnityEngine.Object outBehaviour;
		public Bezier2D lineBezier;

		private object _Value;
	}
}
