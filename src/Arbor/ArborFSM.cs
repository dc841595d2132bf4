using System.Collections.Generic;
using UnityEngine;
using Arbor;

namespace Arbor
{
	/// <summary>
	/// ArborFSM
	/// </summary>
	[AddComponentMenu("Arbor/ArborFSM")]
	public sealed class ArborFSM : ArborFSMInternal
	{
		/// <summary>
		/// Serach ArborFSM by a name of ArborFSM.
		/// </summary>
		/// <param name="name">A name of FSM.</param>
		/// <returns>The found ArborFSM instance, null otherwise.</returns>
		public static ArborFSM FindFSM(string name)
		{
			// Unity skips inactive objects here. With duplicate names, whichever comes first in
			// FindObjectsOfType order is returned.
			foreach (ArborFSM fsm in Object.FindObjectsOfType<ArborFSM>())
			{
				if (fsm.fsmName.Equals(name))
				{
					return fsm;
				}
			}

			return null;
		}

		/// <summary>
		/// Serach ArborFSMs by a name of ArborFSM.
		/// </summary>
		/// <param name="name">A name of FSM.</param>
		/// <returns>Array of the found ArborFSM instance.</returns>
		public static ArborFSM[] FindFSMs(string name)
		{
			// Never returns null. When nothing matches, the result is an empty array.
			List<ArborFSM> foundFSMs = new List<ArborFSM>();
			foreach (ArborFSM fsm in Object.FindObjectsOfType<ArborFSM>())
			{
				if (fsm.fsmName.Equals(name))
				{
					foundFSMs.Add(fsm);
				}
			}

			return foundFSMs.ToArray();
		}

		/// <summary>
		/// Serach ArborFSM by a name of ArborFSM.
		/// </summary>
		/// <param name="gameObject">A GameObject to search.</param>
		/// <param name="name">A name of FSM.</param>
		/// <returns>The found ArborFSM instance, null otherwise.</returns>
		public static ArborFSM FindFSM(GameObject gameObject, string name)
		{
			// Searches only this GameObject, not its children. GetComponents also returns disabled
			// components.
			foreach (ArborFSM fsm in gameObject.GetComponents<ArborFSM>())
			{
				if (fsm.fsmName.Equals(name))
				{
					return fsm;
				}
			}

			return null;
		}

		/// <summary>
		/// Serach ArborFSMs by a name of ArborFSM.
		/// </summary>
		/// <param name="gameObject">A GameObject to search.</param>
		/// <param name="name">A name of FSM.</param>
		/// <returns>Array of the found ArborFSM instance.</returns>
		public static ArborFSM[] FindFSMs(GameObject gameObject, string name)
		{
			// Never returns null. When nothing matches, the result is an empty array.
			List<ArborFSM> foundFSMs = new List<ArborFSM>();
			foreach (ArborFSM fsm in gameObject.GetComponents<ArborFSM>())
			{
				if (fsm.fsmName.Equals(name))
				{
					foundFSMs.Add(fsm);
				}
			}

			return foundFSMs.ToArray();
		}
	}
}
