/*
 * Holds a set of host strings under a single environment name.
 */
namespace Aries.DebugUtilities
{
    public interface IHostGroupRes
    {
        // HostResをXMLで保存する場合の識別名
        string GetEnvName();

        // グループにあるホストを取得する
        string[] GetHosts();
    }
}
