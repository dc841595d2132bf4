// Stand-in for SQLite4Unity3d's TableMapping: sqlite-net's mapping of a class to a table (name, columns).
using System;

namespace SQLite4Unity3d
{
	public class TableMapping : SQLite.TableMapping
	{
		public TableMapping(Type type, SQLite4Unity3d.CreateFlags createFlags = SQLite4Unity3d.CreateFlags.None)
			: base(type, (SQLite.CreateFlags)(int)createFlags)
		{
		}
	}
}
