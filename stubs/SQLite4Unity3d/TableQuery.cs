// Stand-in for SQLite4Unity3d's TableQuery<T>: sqlite-net's query over a table, with its SQLite errors reported as SQLite4Unity3d.SQLiteException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace SQLite4Unity3d
{
	public class TableQuery<T> : IEnumerable<T>
	{
		readonly SQLite.TableQuery<T> inner;

		internal TableQuery(SQLite.TableQuery<T> inner)
		{
			this.inner = inner;
		}

		public TableQuery<T> Where(Expression<Func<T, bool>> predExpr)
		{
			return new TableQuery<T>(inner.Where(predExpr));
		}

		public IEnumerator<T> GetEnumerator()
		{
			List<T> rows;
			try
			{
				rows = inner.ToList();
			}
			catch (SQLite.SQLiteException e)
			{
				throw new SQLiteException(e);
			}
			return rows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
