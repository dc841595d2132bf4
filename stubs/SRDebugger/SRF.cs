// Stand-in for the SRF library (namespaces SRF, SRF.Service) under SRDebugger: SRMonoBehaviour, Hierarchy, SRFTransformExtensions, ServiceAttribute and SRServiceManager (services made on first request from the class marked [Service] for them).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SRF
{
	public abstract class SRMonoBehaviour : MonoBehaviour
	{
		private GameObject _cachedGameObject;
		private Transform _cachedTransform;

		public GameObject CachedGameObject
		{
			get
			{
				if (_cachedGameObject == null)
				{
					_cachedGameObject = gameObject;
				}
				return _cachedGameObject;
			}
		}

		public Transform CachedTransform
		{
			get
			{
				if (_cachedTransform == null)
				{
					_cachedTransform = transform;
				}
				return _cachedTransform;
			}
		}
	}

	public static class Hierarchy
	{
		/// <summary>
		/// The transform at a path of object names from a root ("SRDebugger/Camera"); objects
		/// missing on the way are made.
		/// </summary>
		public static Transform Get(string path)
		{
			Transform current = null;
			foreach (var name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = current == null ? FindRoot(name) : current.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					if (current != null)
					{
						next.SetParent(current, false);
					}
					else
					{
						UnityEngine.Object.DontDestroyOnLoad(next.gameObject);
					}
				}
				current = next;
			}
			return current;
		}

		static Transform FindRoot(string name)
		{
			var go = GameObject.Find("/" + name);
			return go == null ? null : go.transform;
		}
	}

	public static class SRFTransformExtensions
	{
		/// <summary>
		/// The direct children of t, in sibling order.
		/// </summary>
		public static IEnumerable<Transform> GetChildren(this Transform t)
		{
			var children = new List<Transform>(t.childCount);
			for (int i = 0; i < t.childCount; i++)
			{
				children.Add(t.GetChild(i));
			}
			return children;
		}
	}
}

namespace SRF.Service
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public ServiceAttribute(Type serviceType)
		{
			ServiceType = serviceType;
		}

		public Type ServiceType { get; private set; }
	}

	public static class SRServiceManager
	{
		static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

		/// <summary>
		/// The service of type T, made on first request from the class that declares
		/// [Service(typeof(T))] (a component goes on an object of its own); null when none does.
		/// </summary>
		public static T GetService<T>() where T : class
		{
			object service;
			if (services.TryGetValue(typeof(T), out service) && !(service is UnityEngine.Object && (UnityEngine.Object)service == null))
			{
				return (T)service;
			}
			service = Create(typeof(T));
			services[typeof(T)] = service;
			return (T)service;
		}

		public static void RegisterService<T>(object service) where T : class
		{
			services[typeof(T)] = service;
		}

		static object Create(Type serviceType)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (System.Reflection.ReflectionTypeLoadException e)
				{
					types = Array.FindAll(e.Types, t => t != null);
				}
				foreach (var type in types)
				{
					var attr = (ServiceAttribute)Attribute.GetCustomAttribute(type, typeof(ServiceAttribute));
					if (attr == null || attr.ServiceType != serviceType)
					{
						continue;
					}
					if (typeof(Component).IsAssignableFrom(type))
					{
						var go = new GameObject(type.Name);
						UnityEngine.Object.DontDestroyOnLoad(go);
						return go.AddComponent(type);
					}
					return Activator.CreateInstance(type);
				}
			}
			return null;
		}
	}
}
