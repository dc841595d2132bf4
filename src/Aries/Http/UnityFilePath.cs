/*
 * Captures Unity's data, streaming-assets, persistent-data and temporary-cache paths once in a
 * static constructor, together with their URL forms. On Android the persistent and cache paths
 * come from the activity's files and cache folders through JNI, as canonical paths.
 */
using UnityEngine;

namespace Aries.Http
{
internal static class UnityFilePath
{
	public static readonly string dataPath;
    public static readonly string dataPathUrl;
    public static readonly string persistentDataPath;
    public static readonly string persistentDataPathUrl;
    public static readonly string streamingAssetsPath;
    public static readonly string streamingAssetsPathUrl;
    public static readonly string temporaryCachePath;
    public static readonly string temporaryCachePathUrl;

    static UnityFilePath()
    {
        dataPath = Application.dataPath;
        dataPathUrl = urlString(dataPath);
        streamingAssetsPath = Application.streamingAssetsPath;
        streamingAssetsPathUrl = urlString(Application.streamingAssetsPath);
		if (Application.platform == RuntimePlatform.Android) {
		// The using blocks release each Java object reference once its value has been read.
		using (var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (var activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
				using (var filesDir = activity.Call<AndroidJavaObject>("getFilesDir")) {
					persistentDataPath = filesDir.Call<string>("getCanonicalPath");
				}
				using (var cacheDir = activity.Call<AndroidJavaObject>("getCacheDir")) {
					temporaryCachePath = cacheDir.Call<string>("getCanonicalPath");
				}
			}
		}
		} else {
			persistentDataPath = Application.persistentDataPath;
			temporaryCachePath = Application.temporaryCachePath;
		}
        persistentDataPathUrl = urlString(persistentDataPath);
        temporaryCachePathUrl = urlString(temporaryCachePath);

    }

	private static string urlString(string path)
	{
		return path.Contains("://") ? path : "file://" + path;
	}
    
    /// <summary>
    /// Calling this empty method on load makes the static constructor run at that point, so the
    /// paths are ready before first use.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void Initialize()
    {
    }
}
}
