// Stand-in for the MsgPack library's reflection cache (MsgPack.Serialization): the members that ObjectPacker reads and writes for a type.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace MsgPack.Serialization
{
	/// <summary>
	/// Public instance fields (less [NonSerialized]) then public properties with a getter and a
	/// setter, base classes first; [MsgpackTypemap(asArray: true)] on the type packs them as an array.
	/// </summary>
	internal class MemberMap
	{
		internal class Member
		{
			public string Name;
			public Type Type;
			public FieldInfo Field;
			public PropertyInfo Property;

			public object GetValue(object o)
			{
				return Field != null ? Field.GetValue(o) : Property.GetValue(o, null);
			}

			public void SetValue(object o, object v)
			{
				if (Field != null)
				{
					Field.SetValue(o, v);
				}
				else
				{
					Property.SetValue(o, v, null);
				}
			}
		}

		static readonly Dictionary<Type, MemberMap> cache = new Dictionary<Type, MemberMap>();

		public readonly List<Member> Members = new List<Member>();
		public bool AsArray;
		Type type;
		Dictionary<string, Member> byName = new Dictionary<string, Member>();
		Dictionary<string, Member> byLowerName = new Dictionary<string, Member>(StringComparer.OrdinalIgnoreCase);

		public static MemberMap Get(Type type)
		{
			lock (cache)
			{
				MemberMap map;
				if (!cache.TryGetValue(type, out map))
				{
					map = new MemberMap(type);
					cache[type] = map;
				}
				return map;
			}
		}

		MemberMap(Type type)
		{
			this.type = type;
			foreach (var attr in type.GetCustomAttributes(true))
			{
				var p = attr.GetType().Name == "MsgpackTypemapAttribute" ? attr.GetType().GetProperty("AsArray") : null;
				if (p != null)
				{
					AsArray = (bool)p.GetValue(attr, null);
				}
			}
			var chain = new List<Type>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				chain.Insert(0, t);
			}
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			foreach (var t in chain)
			{
				foreach (var f in t.GetFields(flags))
				{
					if (f.IsNotSerialized || f.IsInitOnly)
					{
						continue;
					}
					Add(new Member { Name = f.Name, Type = f.FieldType, Field = f });
				}
				foreach (var p in t.GetProperties(flags))
				{
					if (p.GetIndexParameters().Length != 0 || p.GetGetMethod() == null || p.GetSetMethod(true) == null)
					{
						continue;
					}
					Add(new Member { Name = p.Name, Type = p.PropertyType, Property = p });
				}
			}
		}

		void Add(Member m)
		{
			if (byName.ContainsKey(m.Name))
			{
				return;
			}
			Members.Add(m);
			byName[m.Name] = m;
			if (!byLowerName.ContainsKey(m.Name))
			{
				byLowerName[m.Name] = m;
			}
		}

		public Member Find(string name)
		{
			if (name == null)
			{
				return null;
			}
			Member m;
			if (byName.TryGetValue(name, out m) || byLowerName.TryGetValue(name, out m))
			{
				return m;
			}
			return null;
		}

		public object Create()
		{
			if (type.IsValueType)
			{
				return Activator.CreateInstance(type);
			}
			var ctor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			return ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
		}
	}
}
