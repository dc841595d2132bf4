/*
 * Reads, writes and deletes records in per-type SQLite files, and the resolved IAppResourceConfig
 * supplies each record type's file path. Reads first ask RecordCache<Record> for a hit and fall
 * back to the database, saving what they load. The insert, registration and ExecuteDelete paths
 * empty the affected cache so later reads reload from the file. RegistrationDataAtLocalDB walks an
 * arbitrary object graph by reflection and hands each record or record array it finds to
 * ExecuteRegistDataAtLocalDB. Missing files are created on write, and several read failures become
 * empty lists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Aries.Common;
using Aries.SQLite;
using RenvaNix.Core.Local;
using RenvaNix.Config;
using RenvaNix.Core.Extension;
using SQLite4Unity3d;

namespace RenvaNix.Core.Local
{
	/// <summary>
	/// LocalDBManipulation
	/// </summary>
	public class Rdb : AriesSingleton<Rdb>
	{
		/// <summary>
		/// The path is resolved from the container on each call, and every connection opened here
		/// uses it, so all of one record type's data lives in the file it returns.
		/// </summary>
		public string localCachePath(Type t)
		{
			return DefaultContainer.Resolve<IAppResourceConfig>().GetLocalDBFileCachePath(t);
		}

		public List<Record> GetDataSync<Record>(Expression<Func<Record, bool>> predExpr = null) where Record: RecordBase, new()
		{
			// An empty result means a miss, because RecordCache never stores empty lists and
			// returns an empty sequence for uncached types or predicates; a table that really is
			// empty is therefore read from the file on every call.
			var cache = RecordCache<Record>.Instance.Get(predExpr);
			if(Enumerable.Count(cache) > 0)
			{
				return cache.ToList();
			}
			
			try
			{
				using (var connection = SQLiteRepository.DirectOpenForRead(this.localCachePath(typeof(Record))))
				{
					List<Record> cahcedData = null;
					if(predExpr != null)
					{
						cahcedData = connection.Table<Record>().Where(predExpr).ToList();
					}
					else
					{
						cahcedData = connection.Table<Record>().ToList();

					}
					// The predicate expression instance is the cache key, so only a later call
					// passing this same expression object will hit.
					RecordCache<Record>.Instance.Save(cahcedData, predExpr);
					
					return cahcedData;
				}
			}
			catch (Exception e)
			{
				//ローカルキャッシュテーブルなしの際のSQLException: no such tableがたまに返る事象を取り除く
				if(DALRONEXLog.isDebugBuild())
				{
					UnityEngine.Debug.LogWarning ("Exception " + e.ToString());
				}
				// Any exception yields an empty list and is logged only in debug builds, so
				// callers cannot tell a failure from an empty table.
				return new List<Record>();
			}
		}

		public void GetDataAsync<Record> (Expression<Func<Record, bool>> predExpr, Action<List<Record>> onSuccess, Action<Exception> onError = null) where Record : RecordBase, new()
		{
			var cache = RecordCache<Record>.Instance.Get(predExpr);
			if(Enumerable.Count(cache) > 0)
			{
				// On a cache hit onSuccess runs immediately, before GetDataAsync returns, instead
				// of through the SQLiteAsync callbacks.
				onSuccess(cache.ToList());
				return;
			}

			// The first delegate produces the list, the second fills the cache and reports
			// success, and the third forwards an exception to onError when one is given.
			SQLiteAsync.AddTaskAndMainThreadCallback(() =>
			{
				try
				{
					using (var connection = SQLiteRepository.DirectOpenForRead(this.localCachePath(typeof(Record))))
					{
						if(predExpr != null)
						{
							return connection.Table<Record>().Where(predExpr).ToList();

						}
						else
						{
							return connection.Table<Record>().ToList();
						}
					}
				}
				catch (SQLiteException e)
				{
					// CannotOpen and Error both become an empty list that still reaches the
					// success callback; other SQLite results are logged and rethrown, and
					// non-SQLite exceptions are not caught here.
					if (e.Result == SQLite3.Result.CannotOpen)
					{
						return new List<Record>();
					}
					if (e.Result == SQLite3.Result.Error)	//ローカルキャッシュテーブルなしの際のSQLException: no such tableがたまに返る事象を取り除く
					{
						return new List<Record>();
					}
					UnityEngine.Debug.LogError(e.Message);
					throw e;
				}
			},
			(ret) =>
			{
				RecordCache<Record>.Instance.Save(ret, predExpr);
				if(onSuccess != null)
				{
					onSuccess(ret);
				}
			},
			(e) => 
			{
				if(onError != null)
				{
					onError(e);
				}
			});
			
		}

		public void LocalInsertData<Record>(object obj) where Record : RecordBase, new()
		{
			if(obj == null)
			{
				throw new System.NullReferenceException("無此物件。");
			}
			var storagePath = this.localCachePath(typeof(Record));

			// A new file gets the Record table created in its setup callback; an existing file is
			// written to as is.
			if(!Aries.FileManager.FileManager.FileExists(storagePath))
			{	
				SQLiteRepository.Create(storagePath, StorageUsage.ForWrite, (storage) =>
				{
					using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
					{
						connection.CreateTable<Record>();
					}
				}, UnityEngine.Debug.LogException);
			}

			using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
			{
				connection.RunInTransaction(() =>
				{
					// InsertOrReplace overwrites any row with the same primary key, so repeating
					// the call with an updated object replaces the row instead of failing.
					connection.InsertOrReplace(obj);
				});
			}
			// The whole Record cache is emptied after the write so the next read reloads from the
			// file.
			RecordCache<Record>.Instance.Delete();
		}

		/// <summary>
		/// データベースから物理削除します。
		/// </summary>
		/// <param name="pk">PrimaryKeyとなる属性を設定します。</param>
		public void Delete<Record>(object pk) where Record : RecordBase
		{
			if(pk == null)
			{
				throw new Exception("要設定PK喔。");
			}

			// An object argument binds to the single-key ExecuteDelete overload, which removes one
			// row by primary key.
			this.ExecuteDelete<Record>(pk);
		}

		/// <summary>
		/// データベースから物理削除します。
		/// </summary>
		/// <param name="pkArray">PrimaryKeyとなる属性を設定します。</param>
		public void DeleteList<Record>(object[] pkArray) where Record : RecordBase
		{
			if(pkArray == null)
			{
				throw new Exception("要設定pk名單喔。");
			}

			this.ExecuteDelete<Record>(pkArray);
		}
		/// <summary>
		/// 指定したtableを削除する
		/// </summary>
		public void DeleteAll(Type recordType)
		{
			try
			{
				string storagePath = this.localCachePath(recordType);
				if(!Aries.FileManager.FileManager.FileExists(storagePath))
				{
					return;
				}
				using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
				{
					// The table name comes from the sqlite mapping, and the statement drops the
					// table itself, not just its rows.
					TableMapping map = connection.GetMapping(recordType, CreateFlags.None);	
					
					var query = string.Format("drop table if exists \"{0}\"", map.TableName);
					connection.Execute(query);
				}
			}catch(SQLiteException e){
				UnityEngine.Debug.Log("table might not exist");
			}
		}
		/// <summary>
        /// データベースから物理削除します。
        /// </summary>
		public void DeleteAll<Record>() where Record: RecordBase
		{
			try
			{
				// The cast selects the object[] overload, where null deletes every row but keeps
				// the table; null sent to the object overload would drop the table instead.
				this.ExecuteDelete<Record>((object[])null);
			}catch(SQLiteException e){
				UnityEngine.Debug.Log("table might not exist");
			}
		}

		public void DeleteAllLocalDBFile()
		{
			string path = UnityApplicationVariables.persistentDataPath; 
			UnityEngine.Debug.Log("DeleteAllLocalDBFile: " + path);
			// Everything under the persistent data path is deleted, not only database files, and
			// the in-memory caches are then emptied to match.
			Aries.FileManager.FileManager.DeleteAllFilesInDirectory(path);
			this.ClearRecordCache();
		}

		public void ClearRecordCache()
		{
			// Clear is static and walks the list shared through RecordCacheBase, so every cache
			// created for any record type is emptied, not only one for RecordBase.
			RecordCache<RecordBase>.Clear();
		}

		/// <summary>
		/// データベースから(物理)削除を実行します。
		/// </summary>
		/// <param name="pk">PrimaryKeyとなる属性を設定します。</param>
		private void ExecuteDelete<Record>(object pk) where Record : RecordBase
		{
			// The cache is emptied before the file check, so it is cleared even when nothing gets
			// deleted.
			RecordCache<Record>.Instance.Delete();

			string storagePath = this.localCachePath(typeof(Record));
			// Sqlite ファイル作成しない
			if(!Aries.FileManager.FileManager.FileExists(storagePath))
			{
				// Example: a type named UserDataRecord is reported as UserDataTable.
				UnityEngine.Debug.LogWarning(string.Format("{0}はローカルに存在しないため、Delete処理は実行されませんでした。"
						, typeof(Record).Name.Replace("Record", "Table")));
				return;
			}

			using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
			{
				connection.RunInTransaction(() =>
				{
					// A null key drops the Record table; otherwise the generic Delete removes the
					// row whose primary key equals pk.
					if(pk == null)
					{
						connection.DropTable<Record>();
						return;
					}

					connection.Delete<Record>(pk);
				});
			}
		}

		private void ExecuteDelete<Record>(object[] pkArray) where Record : RecordBase
		{
			RecordCache<Record>.Instance.Delete();

			string storagePath = this.localCachePath(typeof(Record));
            // Sqlite ファイル作成しない
            if(!Aries.FileManager.FileManager.FileExists(storagePath))
			{
				UnityEngine.Debug.LogWarning(string.Format("{0}はローカルに存在しないため、Delete処理は実行されませんでした。"
						, typeof(Record).Name.Replace("Record", "Table")));
				return;
			}

			using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
			{
				connection.RunInTransaction(() =>
				{
					// A null array clears all rows but keeps the table; otherwise each element
					// goes to the non-generic Delete, and RunInTransaction rolls back the whole
					// batch if one throws.
					if(pkArray == null)
					{
						connection.DeleteAll<Record>();
						return;
					}

					pkArray.ForEach((pk) => 
					{
						connection.Delete(pk);
					});
				});
			}
		}
		
		/// <summary>
		/// Deletes rows matching equalities taken from closures such as () =&gt; rec.UserId, using
		/// the member name as the column name and its current value as the match value.
		/// </summary>
		public void Delete<Record>(Expression<Func<object>> prop1, Expression<Func<object>> prop2) where Record: RecordBase
		{
			var expressions = new List<Expression<Func<object>>>()
			{
				prop1, prop2,
			};
			this.ExecuteDelete<Record>(expressions);
		}

		public void Delete<Record>(Expression<Func<object>> prop1, Expression<Func<object>> prop2, Expression<Func<object>> prop3) where Record: RecordBase
		{
			var expressions = new List<Expression<Func<object>>>()
			{
				prop1, prop2, prop3,
			};
			this.ExecuteDelete<Record>(expressions);
		}

		private void ExecuteDelete<Record>(List<Expression<Func<object>>> expressions) where Record: RecordBase
		{
			RecordCache<Record>.Instance.Delete();

            var tableAttribute = Attribute.GetCustomAttribute(typeof(Record), typeof(TableAttribute)) as TableAttribute;
            string tableName = tableAttribute.Name;
            string sqlQuery = string.Format("delete from \"{0}\" where ", tableName);
			string preds = null;
			var args = new List<object>();
			// Example: members A and B over table T give delete from "T" where "A" = ? and "B" =
			// ?, with args holding A's value then B's in placeholder order.
			expressions.ToList().ForEach((expr) =>
			{
				var colInfo = this.GetColumnInfo(expr);
				if(!string.IsNullOrEmpty(preds))
				{
					preds += " and ";
				}
				preds += string.Format("\"{0}\" = ?", colInfo["colName"]);
				args.Add(colInfo["val"]);
			});
			if(string.IsNullOrEmpty(preds))
			{
				throw new Exception("由於未設定條件，未能刪除。");
			}
			sqlQuery += preds;

			using(var connection = SQLiteRepository.DirectOpenForWrite(this.localCachePath(typeof(Record))))
			{
				var cmd = connection.CreateCommand(sqlQuery, args.ToArray());
				UnityEngine.Debug.LogWarning(cmd);
				cmd.ExecuteQuery<Record>();
			}
		}

		private Dictionary<string, object> GetColumnInfo(Expression<Func<object>> expr)
		{
			// The body is expected to be a conversion wrapping a member access, as the compiler
			// emits when a value-type member is boxed to object; () => rec.Level gives
			// Convert(rec.Level), whose operand names the column Level.
			var unaryExpr = (UnaryExpression)expr.Body;
			var memExpr = (MemberExpression)unaryExpr.Operand;
			var prop = memExpr.Member.Name;
			// Compiling and invoking the bare member access reads the captured object's member at
			// this moment, giving the value to match.
			var val = Expression.Lambda(memExpr, new ParameterExpression[0]).Compile().DynamicInvoke();

			var info = new Dictionary<string, object>()
			{
				{"colName", prop},
				{"val", val}
			};
			return info;
		}

		/// <summary>
		/// オブジェクトとそのフィールドに含まれるRecordをローカルDBに登録します。
		/// </summary>
        public void RegistrationDataAtLocalDB(object obj)
		{
			if(obj == null)
			{
				return;
			}

			// A user data record also updates the coin manager before being stored like any other
			// record.
			if(obj is Alice.Data.User.UserDataRecord)
			{
				AriesSingleton<AG.Model.CoinMgr>.Instance.setCoin(obj as Alice.Data.User.UserDataRecord);
			}

			var objectType = obj.GetType();
			if(objectType.IsSubclassOf(typeof(RecordBase)))
			{
				this.ExecuteRegistDataAtLocalDB(obj, objectType);
				return;
			}

			if(objectType.IsArray)
			{
				var elementType = objectType.GetElementType();
				// An array of records is written in one call and one transaction; arrays of
				// anything else are walked element by element.
				if(elementType .IsSubclassOf(typeof(RecordBase)))
				{
					this.ExecuteRegistDataAtLocalDB(obj, elementType);
				}
				else
				{
					var objArray = ((Array)obj).Cast<object>().ToArray();
					objArray.ForEach((element) =>
					{
						this.RegistrationDataAtLocalDB(element);
					});
				}
				return;
			}

			// GetFields returns public fields only; nested objects are registered recursively,
			// while other nulls, statics, primitives, strings and DateTime values are skipped.
			System.Reflection.FieldInfo[] fields = objectType.GetFields();
			Alice.Data.MstVersionSummary.MstVersionSummaryRecord mstVersionSummaryObj = null;
			foreach(System.Reflection.FieldInfo fi in fields)
			{
				object innerObj = fi.GetValue(obj);

				// A MstVersionSummaryRecord field is held back and registered after all other
				// fields; if more than one is found an error is logged and the last one wins.
				if(innerObj is Alice.Data.MstVersionSummary.MstVersionSummaryRecord)
				{
					if(mstVersionSummaryObj != null)
					{
						UnityEngine.Debug.LogError("another MstVersionSummaryRecord:" + objectType.Name);
					}
					mstVersionSummaryObj = innerObj as Alice.Data.MstVersionSummary.MstVersionSummaryRecord;
				}
				else if(innerObj != null
					&& !fi.IsStatic
					&& !innerObj.GetType().IsPrimitive
					&& innerObj.GetType() != typeof(string)
					&& innerObj.GetType() != typeof(DateTime))
				{
					this.RegistrationDataAtLocalDB(innerObj);
				}
			}

			if(mstVersionSummaryObj != null)
			{
				if(mstVersionSummaryObj == null
					|| mstVersionSummaryObj.GetType().IsPrimitive
					|| mstVersionSummaryObj.GetType() == typeof(string)
					|| mstVersionSummaryObj.GetType() == typeof(DateTime))
				{
					return;
				}

				this.RegistrationDataAtLocalDB(mstVersionSummaryObj);
			}
		}
		

		private void ExecuteRegistDataAtLocalDB(object obj, Type t)
		{
			// The static Delete finds the cache by the runtime type t, and only affects a cache
			// that has already been created.
			RecordCache<RecordBase>.Delete(t);
			string storagePath = string.Empty;
			try
			{
				// 現在有効のローカルDBファイル名を指定してください
				storagePath = Rdb.Instance.localCachePath(t); 

				if(!System.IO.File.Exists(storagePath))
				{
					SQLiteRepository.Create(storagePath, StorageUsage.ForWrite,(storage) => 
					{
						using (var connection = storage.SQLiteOpenForWrite())
						{
							connection.CreateTable(t);
						}
					}, null);
				}
				else
				{
					// CreateTable also runs on an existing file so one holding other tables gains
					// this one, while an existing table is left in place.
					using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
					{
						connection.CreateTable(t);
					}
				}
				using (var connection = SQLiteRepository.DirectOpenForWrite(storagePath))
				{
					connection.RunInTransaction(() =>
					{
						if(obj.GetType().IsArray)
						{
							var array = (object[])obj;
							array.ForEach((o) =>
							{
								connection.InsertOrReplace(o);
							});
						}
						else{
							connection.InsertOrReplace(obj);	
						}
					});
				}
			}
			catch(Exception e)
			{
				// Failures are logged with the path and swallowed, so RegistrationDataAtLocalDB
				// carries on with the remaining fields.
				UnityEngine.Debug.LogError(e.Message + "::" + storagePath);
			}
		}

		/// <summary>
		/// 同期的にデータの件数を取得します。
		/// </summary>
		/// <param name="predExpr">絞り込み時の条件(ラムダ)を指定するとその条件を満たしたデータの件数を取得してきます。</param>
		/// <returns>条件に当てはまったレコードの件数を返却します。</returns>
		public long GetCountSync<Record>(Expression<Func<Record, bool>> predExpr) where Record : RecordBase, new()
		{
			// Unlike the GetData methods this bypasses RecordCache and catches nothing, so a
			// missing file or table surfaces as an exception.
			using (var connection = SQLiteRepository.DirectOpenForRead(this.localCachePath(typeof(Record))))
			{
				if(predExpr != null)
				{
					return connection.Table<Record>().Where(predExpr).LongCount();
				}
				else
				{
					return connection.Table<Record>().LongCount();
				}
			}
		
		}
	}
}
