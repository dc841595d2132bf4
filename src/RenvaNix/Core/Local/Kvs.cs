using System;
using System.Collections.Generic;
using System.Reflection;
using Aries.Common;
using Aries.Http;
using LitJson;
using UnityEngine;

namespace RenvaNix.Core.Local
{
	/// <summary>
	/// Key-value store of one object per type, either for the logged-in user or for every user of
	/// the device ("ForAllUser"). Values are kept in memory and saved as JSON in PlayerPrefs; a
	/// value that JSON cannot hold is kept in memory only.
	/// </summary>
	public class Kvs : AriesSingleton<Kvs>
	{
		private const string AllUserKey = "all";

		private readonly Dictionary<string, object> cache = new Dictionary<string, object>();

		public T GetDataSync<T>() where T : class
		{
			return get<T>(userKey());
		}

		public T GetDataSyncForAllUser<T>() where T : class
		{
			return get<T>(AllUserKey);
		}

		public void SetData<T>(T value)
		{
			set(userKey(), typeof(T), value);
		}

		public void SetDataForAllUser<T>(T value)
		{
			set(AllUserKey, typeof(T), value);
		}

		/// <summary>
		/// Stores the value, and each StoredValueBase held in its public fields under that field's
		/// type, so GetDataSync of a part finds it.
		/// </summary>
		public void SetDataRecursive<T>(T value)
		{
			setRecursive(userKey(), typeof(T), value, 0);
		}

		public void SetDataRecursiveForAllUser<T>(T value)
		{
			setRecursive(AllUserKey, typeof(T), value, 0);
		}

		public void Delete<T>()
		{
			string key = storageKey(userKey(), typeof(T));
			lock (cache)
			{
				cache.Remove(key);
			}
			PlayerPrefs.DeleteKey(key);
			PlayerPrefs.Save();
		}

		private static string userKey()
		{
			return TelvonexUserInfo.UserId.ToString();
		}

		private static string storageKey(string user, Type type)
		{
			return "Kvs." + user + "." + type.FullName;
		}

		private T get<T>(string user) where T : class
		{
			string key = storageKey(user, typeof(T));
			lock (cache)
			{
				object value;
				if (cache.TryGetValue(key, out value))
				{
					return value as T;
				}
			}
			string json = PlayerPrefs.GetString(key, null);
			if (string.IsNullOrEmpty(json))
			{
				return null;
			}
			try
			{
				T value = JsonMapper.ToObject<T>(json);
				lock (cache)
				{
					cache[key] = value;
				}
				return value;
			}
			catch (Exception ex)
			{
				Debug.LogWarning("Kvs: stored " + typeof(T).Name + " could not be read: " + ex.Message);
				return null;
			}
		}

		private void set(string user, Type type, object value)
		{
			string key = storageKey(user, type);
			lock (cache)
			{
				cache[key] = value;
			}
			if (value == null)
			{
				PlayerPrefs.DeleteKey(key);
				PlayerPrefs.Save();
				return;
			}
			string json;
			try
			{
				json = JsonMapper.ToJson(value);
			}
			catch (Exception)
			{
				// Kept in memory only.
				return;
			}
			PlayerPrefs.SetString(key, json);
			PlayerPrefs.Save();
		}

		private void setRecursive(string user, Type type, object value, int depth)
		{
			set(user, type, value);
			if (value == null || depth > 8)
			{
				return;
			}
			foreach (var field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (typeof(StoredValueBase).IsAssignableFrom(field.FieldType))
				{
					var child = field.GetValue(value);
					if (child != null)
					{
						setRecursive(user, child.GetType(), child, depth + 1);
					}
				}
			}
		}
	}
}
