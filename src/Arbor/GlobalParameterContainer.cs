using UnityEngine;

namespace Arbor
{
    /// <summary>
    /// Container of a global parameter.
    /// </summary>
    [AddComponentMenu("Arbor/GlobalParameterContainer")]
    public class GlobalParameterContainer : GlobalParameterContainerInternal
    {
    }
}
