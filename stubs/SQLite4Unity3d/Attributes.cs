// Stand-in for SQLite4Unity3d's mapping attributes (PrimaryKey, Table): they derive from sqlite-net's, whose mapper reads the table name; SQLiteConnection reads the primary key.
namespace SQLite4Unity3d
{
	public class PrimaryKeyAttribute : SQLite.PrimaryKeyAttribute
	{
	}

	public class TableAttribute : SQLite.TableAttribute
	{
		public TableAttribute(string name) : base(name)
		{
		}
	}
}
