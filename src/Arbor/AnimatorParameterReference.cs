using UnityEngine;

namespace Arbor
{
	/// <summary>
	/// A reference of Animator's parameter.
	/// </summary>
	[System.Serializable]
	public class AnimatorParameterReference
	{
		/// <summary>
		/// An Animator component.
		/// </summary>
		public Animator animator;

		/// <summary>
		/// A name of parameter.
		/// </summary>
		public string name;

		/// <summary>
		/// An acquired type of parameter.
		/// </summary>
		public int type;
	}
}
