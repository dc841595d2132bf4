using UnityEngine;

namespace Arbor
{
	/// <summary>
	/// ParameterContainer
	/// </summary>
	[AddComponentMenu("Arbor/ParameterContainer")]
    public class ParameterContainer : ParameterContainerInternal
    {
    }
}
