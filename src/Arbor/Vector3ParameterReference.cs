/*
 * Serializable parameter reference subtype for 3D vectors, adding no members to its base.
 */
namespace Arbor
{
	[System.Serializable]
	public class Vector3ParameterReference : ParameterReference
	{
	}
}
