/*
 * Overrides the file manager defaults so that Android always uses forced internal storage.
 */
using Aries.FileManager;

namespace Alice.Config
{
	public class FileManagerConfig : FileManagerDefaultConfig
	{
		public FileManagerConfig()
		{
		}

		public override bool GetAndroidUseForceInternalStorage()
		{
			return	true;
		}
	}
}
