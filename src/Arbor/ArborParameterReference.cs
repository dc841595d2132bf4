/*
 * Declares serializable bool and bounds parameter references that add nothing to their base.
 */
using System;
using UnityEngine;

namespace Arbor
{
	[System.Serializable]
	public class BoolParameterReference : ParameterReference
	{
	}

	[System.Serializable]
	public class BoundsParameterReference : ParameterReference
	{
	}
}
