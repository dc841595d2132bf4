/*
 * Supplies one file-manager setting, the Android internal-storage switch.
 */
namespace Aries.FileManager
{
    public interface IFileManagerConfig
    {
        // Androidで内部ストレージに確実にアクセスするために、内部ストレージを強制する。
        bool GetAndroidUseForceInternalStorage();
    }
}
