using System;
using System.Collections.Generic;

namespace Aries.Common
{
	/// <summary>
	/// The settings container: each type is bound to one instance; a later Bind of the same type
	/// replaces the earlier one. Resolve of a type never bound returns null.
	/// </summary>
	public static class DefaultContainer
	{
		private static readonly Dictionary<Type, object> bindings = new Dictionary<Type, object>();

		public static void Bind<T>(T instance)
		{
			lock (bindings)
			{
				bindings[typeof(T)] = instance;
			}
		}

		public static T Resolve<T>()
		{
			lock (bindings)
			{
				object instance;
				if (bindings.TryGetValue(typeof(T), out instance))
				{
					return (T)instance;
				}
			}
			return default(T);
		}
	}
}
