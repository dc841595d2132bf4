/*
 * Overrides the LocalUrl transform step so that any given path ends up as a plain path under the
 * streaming assets folder.
 */
using System;

namespace Aries.Http
{
    public class StreamingAssetsUrl : LocalUrl
    {
        public StreamingAssetsUrl(string path) : base(path)
        {
        }

        protected override string transform(string path)
        {
            if (path.StartsWith(UnityFilePath.streamingAssetsPath))
            {
                return path;
            }

            if (path.StartsWith(UnityFilePath.streamingAssetsPathUrl))
            {
                return path.Substring(7);
            }

            // A leading slash is kept rather than doubled, so both 'a/b' and '/a/b' end up
            // directly after the folder as '/a/b'.
            if (path.StartsWith("/"))
            {
                return UnityFilePath.streamingAssetsPath + path;
            }

            return string.Format("{0}/{1}", UnityFilePath.streamingAssetsPath, path);
        }
    }
}
