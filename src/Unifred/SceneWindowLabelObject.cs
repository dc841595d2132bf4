/*
 * Holds a component together with reflected field and property metadata.
 */
using UnityEngine;
using System.Reflection;

namespace Unifred
{
	public class SceneWindowLabelObject
	{
		public Component component;
		public FieldInfo field;
		public PropertyInfo property;
	}

}
