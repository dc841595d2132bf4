// Stand-in for SQLite4Unity3d's SQLite3, SQLiteOpenFlags, CreateFlags and SQLiteException: the result codes and flags of the SQLite C library, as sqlite-net's.
using System;

namespace SQLite4Unity3d
{
	/// <summary>
	/// Only the result codes are kept; the SQLite3 class in SQLite4Unity3d also declares the native
	/// SQLite calls (open, prepare, step, bind and others).
	/// </summary>
	public static class SQLite3
	{
		public enum Result : int
		{
			OK = 0,
			Error = 1,
			Internal = 2,
			Perm = 3,
			Abort = 4,
			Busy = 5,
			Locked = 6,
			NoMem = 7,
			ReadOnly = 8,
			Interrupt = 9,
			IOError = 10,
			Corrupt = 11,
			NotFound = 12,
			Full = 13,
			CannotOpen = 14,
			LockErr = 15,
			Empty = 16,
			SchemaChngd = 17,
			TooBig = 18,
			Constraint = 19,
			Mismatch = 20,
			Misuse = 21,
			NotImplementedLFS = 22,
			AccessDenied = 23,
			Format = 24,
			Range = 25,
			NonDBFile = 26,
			Notice = 27,
			Warning = 28,
			Row = 100,
			Done = 101,
		}
	}

	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadOnly = 1,
		ReadWrite = 2,
		Create = 4,
		NoMutex = 0x8000,
		FullMutex = 0x10000,
		SharedCache = 0x20000,
		PrivateCache = 0x40000,
		ProtectionComplete = 0x00100000,
		ProtectionCompleteUnlessOpen = 0x00200000,
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		ProtectionNone = 0x00400000,
	}

	[Flags]
	public enum CreateFlags
	{
		None = 0,
		ImplicitPK = 1,
		ImplicitIndex = 2,
		AllImplicit = 3,
		AutoIncPK = 4,
		FullTextSearch3 = 0x100,
		FullTextSearch4 = 0x200,
	}

	public class SQLiteException : Exception
	{
		public SQLite3.Result Result { get; private set; }

		public SQLiteException(SQLite3.Result r, string message) : base(message)
		{
			Result = r;
		}

		internal SQLiteException(SQLite.SQLiteException inner) : base(inner.Message, inner)
		{
			Result = (SQLite3.Result)(int)inner.Result;
		}
	}
}
