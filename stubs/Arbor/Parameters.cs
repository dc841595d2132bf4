// Stand-in for Arbor's parameter types (ParameterReference, ParameterContainerInternal, GlobalParameterContainerInternal): the bases of src/Arbor's parameter classes.
using System;
using UnityEngine;

namespace Arbor
{
	[Serializable]
	public class ParameterReference
	{
		public ParameterContainerInternal container;
		public int id;
	}

	public class ParameterContainerInternal : MonoBehaviour
	{
	}

	public class GlobalParameterContainerInternal : MonoBehaviour
	{
	}
}
