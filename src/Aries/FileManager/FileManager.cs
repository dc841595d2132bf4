using System.IO;
using Aries.Common;

namespace Aries.FileManager
{
	/// <summary>
	/// File access under the app's persistent data folder.
	/// </summary>
	public static class FileManager
	{
		/// <summary>
		/// The full path of fileName in the persistent data folder.
		/// </summary>
		public static string GetPersistentDataPath(string fileName)
		{
			return Path.Combine(UnityApplicationVariables.persistentDataPath, fileName);
		}

		public static bool FileExists(string path)
		{
			return File.Exists(path);
		}

		/// <summary>
		/// Deletes every file in the folder and its subfolders; the folders stay. A missing folder
		/// is left as it is.
		/// </summary>
		public static void DeleteAllFilesInDirectory(string path)
		{
			if (!Directory.Exists(path))
			{
				return;
			}
			foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
			{
				File.Delete(file);
			}
		}
	}
}
