namespace Aries.FileManager
{
	/// <summary>
	/// The default file settings; apps override what differs.
	/// </summary>
	public class FileManagerDefaultConfig : IFileManagerConfig
	{
		public virtual bool GetAndroidUseForceInternalStorage()
		{
			return false;
		}
	}
}
