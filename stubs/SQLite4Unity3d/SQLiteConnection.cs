// Stand-in for SQLite4Unity3d's SQLiteConnection: an open SQLite database file; it hands on to sqlite-net (package sqlite-net-pcl) and adds the primary keys that SQLite4Unity3d's [PrimaryKey] marks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SQLite4Unity3d
{
	public class SQLiteConnection : IDisposable
	{
		readonly SQLite.SQLiteConnection inner;
		readonly bool storeDateTimeAsTicks;

		public SQLiteConnection(string databasePath, bool storeDateTimeAsTicks = false)
			: this(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create, storeDateTimeAsTicks)
		{
		}

		public SQLiteConnection(string databasePath, SQLiteOpenFlags openFlags, bool storeDateTimeAsTicks = false)
		{
			this.storeDateTimeAsTicks = storeDateTimeAsTicks;
			try
			{
				inner = new SQLite.SQLiteConnection(databasePath, (SQLite.SQLiteOpenFlags)(int)openFlags, storeDateTimeAsTicks);
			}
			catch (SQLite.SQLiteException e)
			{
				throw new SQLiteException(e);
			}
		}

		public string DatabasePath
		{
			get { return inner.DatabasePath; }
		}

		public TableMapping GetMapping(Type type, CreateFlags createFlags = CreateFlags.None)
		{
			// Each call builds a new mapping. sqlite-net's connection keeps one mapping per type
			// and hands that same one back on later calls.
			return new TableMapping(type, createFlags);
		}

		public TableQuery<T> Table<T>() where T : new()
		{
			return new TableQuery<T>(inner.Table<T>());
		}

		public int CreateTable<T>(CreateFlags createFlags = CreateFlags.None)
		{
			return CreateTable(typeof(T), createFlags);
		}

		/// <summary>
		/// Creates the table if it is missing, with the [PrimaryKey] column as its key, and adds
		/// the columns an existing table lacks.
		/// </summary>
		public int CreateTable(Type ty, CreateFlags createFlags = CreateFlags.None)
		{
			return Run(() =>
			{
				var map = inner.GetMapping(ty, (SQLite.CreateFlags)(int)createFlags);
				var pk = PrimaryKeyOf(ty);
				// The column declarations carry only the type and, for the [PrimaryKey] column,
				// "primary key not null". sqlite-net also writes autoincrement, not null for
				// non-nullable columns, and collate. It also creates the indexes that [Indexed]
				// and [Unique] ask for, and none are made here.
				var decls = map.Columns.Select(c => Decl(c, pk));
				int ret = inner.Execute("create table if not exists \"" + map.TableName + "\"(" + string.Join(",", decls) + ")");
				var existing = new HashSet<string>(inner.GetTableInfo(map.TableName).Select(c => c.Name), StringComparer.OrdinalIgnoreCase);
				foreach (var c in map.Columns)
				{
					if (!existing.Contains(c.Name))
					{
						inner.Execute("alter table \"" + map.TableName + "\" add column " + Decl(c, null));
					}
				}
				return ret;
			});
		}

		public int DropTable<T>()
		{
			return Run(() => inner.DropTable<T>());
		}

		public int Insert(object obj)
		{
			return Run(() => inner.Insert(obj));
		}

		public int InsertOrReplace(object obj)
		{
			return Run(() => inner.InsertOrReplace(obj));
		}

		/// <summary>Deletes the row of T whose primary key is primaryKey.</summary>
		public int Delete<T>(object primaryKey)
		{
			return DeleteByKey(typeof(T), primaryKey);
		}

		/// <summary>Deletes the row of the object's type that has the object's primary key.</summary>
		public int Delete(object objectToDelete)
		{
			var pk = PrimaryKeyOf(objectToDelete.GetType());
			if (pk == null)
			{
				throw new NotSupportedException("Cannot delete " + objectToDelete.GetType().Name + ": it has no PK");
			}
			return DeleteByKey(objectToDelete.GetType(), pk.GetValue(objectToDelete, null));
		}

		public int DeleteAll<T>()
		{
			return Run(() => inner.DeleteAll<T>());
		}

		public int Execute(string query, params object[] args)
		{
			return Run(() => inner.Execute(query, args));
		}

		public List<T> Query<T>(string query, params object[] args) where T : new()
		{
			return Run(() => inner.Query<T>(query, args));
		}

		public SQLite.SQLiteCommand CreateCommand(string cmdText, params object[] ps)
		{
			return inner.CreateCommand(cmdText, ps);
		}

		public void RunInTransaction(Action action)
		{
			Run(() =>
			{
				inner.RunInTransaction(action);
				return 0;
			});
		}

		public void Close()
		{
			inner.Close();
		}

		public void Dispose()
		{
			inner.Dispose();
		}

		int DeleteByKey(Type type, object primaryKey)
		{
			var pk = PrimaryKeyOf(type);
			if (pk == null)
			{
				throw new NotSupportedException("Cannot delete " + type.Name + ": it has no PK");
			}
			return Run(() =>
			{
				var map = inner.GetMapping(type);
				var col = map.Columns.First(c => c.PropertyName == pk.Name);
				return inner.Execute("delete from \"" + map.TableName + "\" where \"" + col.Name + "\" = ?", primaryKey);
			});
		}

		static PropertyInfo PrimaryKeyOf(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(p => p.IsDefined(typeof(SQLite.PrimaryKeyAttribute), true));
		}

		string Decl(SQLite.TableMapping.Column c, PropertyInfo pk)
		{
			var decl = "\"" + c.Name + "\" " + SqlType(c.ColumnType, c.MaxStringLength);
			if (pk != null && c.PropertyName == pk.Name)
			{
				decl += " primary key not null";
			}
			return decl;
		}

		string SqlType(Type t, int? maxLength)
		{
			t = Nullable.GetUnderlyingType(t) ?? t;
			if (t == typeof(bool) || t == typeof(byte) || t == typeof(sbyte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int) || t == typeof(uint) || t.IsEnum)
			{
				return "integer";
			}
			if (t == typeof(long) || t == typeof(ulong) || t == typeof(TimeSpan) || t == typeof(DateTimeOffset))
			{
				return "bigint";
			}
			if (t == typeof(float) || t == typeof(double) || t == typeof(decimal))
			{
				return "float";
			}
			if (t == typeof(string))
			{
				return maxLength.HasValue ? "varchar(" + maxLength.Value + ")" : "varchar";
			}
			if (t == typeof(DateTime))
			{
				return storeDateTimeAsTicks ? "bigint" : "datetime";
			}
			if (t == typeof(byte[]))
			{
				return "blob";
			}
			if (t == typeof(Guid))
			{
				return "varchar(36)";
			}
			// A type not listed above gives an empty type name here, so the column is declared
			// without a type. sqlite-net throws NotSupportedException for such a type instead.
			return "";
		}

		static T Run<T>(Func<T> f)
		{
			try
			{
				return f();
			}
			catch (SQLite.SQLiteException e)
			{
				throw new SQLiteException(e);
			}
		}
	}
}
