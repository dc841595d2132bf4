using System;
using System.IO;
using SQLite4Unity3d;

namespace Aries.SQLite
{
	/// <summary>
	/// One SQLite database file.
	/// </summary>
	public class SQLiteStorage
	{
		public SQLiteStorage(string path, StorageUsage usage)
		{
			Path = path;
			Usage = usage;
		}

		public string Path { get; private set; }

		public StorageUsage Usage { get; private set; }

		public SQLiteConnection SQLiteOpenForRead()
		{
			return SQLiteRepository.DirectOpenForRead(Path);
		}

		public SQLiteConnection SQLiteOpenForWrite()
		{
			return SQLiteRepository.DirectOpenForWrite(Path);
		}
	}

	/// <summary>
	/// Opens the local SQLite database files. Reading a missing file fails (CannotOpen); opening
	/// one to write creates it.
	/// </summary>
	public static class SQLiteRepository
	{
		public static SQLiteConnection DirectOpenForRead(string path)
		{
			return new SQLiteConnection(path, SQLiteOpenFlags.ReadOnly);
		}

		public static SQLiteConnection DirectOpenForWrite(string path)
		{
			createDirectory(path);
			return new SQLiteConnection(path, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create);
		}

		/// <summary>
		/// Creates the database file (and its folder), then hands the storage to onCreated; a
		/// failure goes to onError (or is thrown when there is none).
		/// </summary>
		public static void Create(string path, StorageUsage usage, Action<SQLiteStorage> onCreated, Action<Exception> onError)
		{
			SQLiteStorage storage;
			try
			{
				using (DirectOpenForWrite(path))
				{
				}
				storage = new SQLiteStorage(path, usage);
			}
			catch (Exception ex)
			{
				if (onError == null) throw;
				onError(ex);
				return;
			}
			if (onCreated != null)
			{
				onCreated(storage);
			}
		}

		private static void createDirectory(string path)
		{
			string dir = System.IO.Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
		}
	}
}
