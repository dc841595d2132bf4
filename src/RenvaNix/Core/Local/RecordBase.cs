/*
 * Caches query results in memory per record type so repeated reads can skip the database. Each
 * RecordCache<Record> is a lazily created singleton that adds itself to a static list in
 * RecordCacheBase, which lets the static Delete(Type) find one by its type argument and Clear
 * empty all of them. Caching applies only to types deriving from CachedRecordBase; for other types
 * Get returns empty while Save and Delete do nothing. An empty result from Get means a miss.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace RenvaNix.Core.Local
{
	public class RecordBase
	{

	}

	public abstract class RecordCacheBase
	{
		protected static List<RecordCacheBase> recordCacheList = new List<RecordCacheBase>();

		public abstract void Delete();
	}

	public class RecordCache<Record> : RecordCacheBase where Record : RecordBase
	{
		private static RecordCache<Record> instance;
		public static RecordCache<Record> Instance
		{
			get{
				if(instance == null)
				{
					instance = new RecordCache<Record>();
					RecordCacheBase.recordCacheList.Add(instance);
				}
				return instance;
			}
		}

		private IEnumerable<Record> allCache = Enumerable.Empty<Record>();

		/// <summary>
		/// Keys are expression objects compared by reference, and a lambda written at a call site
		/// builds a new tree each time, so only a reused expression instance hits.
		/// </summary>
		private Dictionary<System.Linq.Expressions.Expression<System.Func<Record, bool>>, IEnumerable<Record>> partCache = new Dictionary<System.Linq.Expressions.Expression<System.Func<Record, bool>>, IEnumerable<Record>>();

		public IEnumerable<Record> Get(System.Linq.Expressions.Expression<System.Func<Record, bool>> predExpr)
		{
			if(!(typeof(Record).IsSubclassOf(typeof(CachedRecordBase))))
			{
				return Enumerable.Empty<Record>();
			}

			// Once the full table is cached, filtered queries are reported as misses rather than
			// being filtered from it.
			if(Enumerable.Any(this.allCache))
			{
				if(predExpr == null)
				{
					return this.allCache;
				}
				return Enumerable.Empty<Record>();
			}

			if(predExpr == null)
			{
				return Enumerable.Empty<Record>();
			}

			var hit = this.partCache.ContainsKey(predExpr);
			if(!hit)
			{
				return Enumerable.Empty<Record>();
			}
			return this.partCache[predExpr];
		}

		public void Save(IEnumerable<Record> list, System.Linq.Expressions.Expression<System.Func<Record, bool>> predExpr)
		{
			if(!(typeof(Record).IsSubclassOf(typeof(CachedRecordBase))))
			{
				return;
			}

			if(list == null || !Enumerable.Any(list))
			{
				return;
			}

			if(predExpr == null)
			{
				this.SaveAllCache(list);
			}
			else
			{
				this.SavePartCache(list, predExpr);
			}
		}

		private void SaveAllCache(IEnumerable<Record> list)
		{
			// The first full result wins and replaces all filtered entries.
			var existAllCache = Enumerable.Count(this.allCache) > 0;
			if(existAllCache)
			{
				return;
			}
			this.allCache = list;
			this.partCache.Clear();
		}

		private void SavePartCache(IEnumerable<Record> list, System.Linq.Expressions.Expression<System.Func<Record, bool>> predExpr)
		{
			if(Enumerable.Count(this.allCache) > 0)
			{
				return;
			}
			var existPartCache = this.partCache.ContainsKey(predExpr);
			if(existPartCache)
			{
				return;
			}
			this.partCache.Add(predExpr, list);
		}

		public override void Delete()
		{
			if(!(typeof(Record).IsSubclassOf(typeof(CachedRecordBase))))
			{
				return;
			}

			this.partCache.Clear();
			this.allCache = Enumerable.Empty<Record>();
		}

		public static void Delete(Type type)
		{
			if(!(type.IsSubclassOf(typeof(CachedRecordBase))))
			{
				return;
			}

			RecordCacheBase cache = RecordCacheBase.recordCacheList.FirstOrDefault((RecordCacheBase cacheInner) =>
			{
				// Matching is on the cache's generic argument, so only a cache already created
				// through Instance can be found.
				return cacheInner.GetType().GetGenericArguments()[0] == type;
			});
			if(cache == null)
			{
				return;
			}

			cache.Delete();
		}

		public static void Clear()
		{
			RecordCacheBase.recordCacheList.ForEach((RecordCacheBase cache)=>
			{
				cache.Delete();
			});
		}
	}
}
