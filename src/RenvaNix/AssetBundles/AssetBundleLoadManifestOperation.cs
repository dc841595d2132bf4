using System.Collections;

namespace RenvaNix.AssetBundles
{
    /// <summary>
    /// Loading of the bundle list. The list is the hash list that AGABResList keeps up to date,
    /// so the operation is complete as soon as it is made.
    /// </summary>
    public class AssetBundleLoadManifestOperation : IEnumerator
    {
        public object Current
        {
            get { return null; }
        }

        public bool IsDone()
        {
            return true;
        }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }
    }
}
