/*
 * Serializable data for one link to a state: the target state ID, a transition flag, and the
 * line's endpoints, tangents and color.
 */
using UnityEngine;

namespace Arbor
{
	[System.Serializable]
	public sealed class StateLink
	{
		public string name;
		public int stateID;
		public bool immediateTransition;
		public bool lineEnable;
		public Vector2 lineStart;
		public Vector2 lineStartTangent;
		public Vector2 lineEnd;
		public Vector2 lineEndTangent;
		public bool lineColorChanged;
		public Color lineColor = new Color(1f, 1f, 1f, 1f);
	}
}
