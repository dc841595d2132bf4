/*
 * Loads and saves StoredValueBase subclasses through Kvs's all-user methods, and GetValue returns
 * a new default instance when nothing is stored.
 */
using System;
using Aries.Common;
using RenvaNix.Core.Extension;
namespace RenvaNix.Core.Local
{
	[Serializable]
	public class StoredValueBase
	{
		public static T GetValue<T>() where T: StoredValueBase, new()
		{
			var value = Kvs.Instance.GetDataSyncForAllUser<T>();

			// 未保存の場合は新規作成
			if(object.ReferenceEquals(value, null))
			{
				value = new T();
			}
			return value;
		}
		public static void SetValue<T>(T storedValue) where T: StoredValueBase
		{
			Kvs.Instance.SetDataRecursiveForAllUser(storedValue);
		}
	}
}
