// Rest of OptionController: the "download all" job started by OnDownloadAllButtonClick, written from its caller and DownloadingCoroutine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AG;
using AG.Protocol;
using Alice.View.Common;
using RenvaNix.Core.Common;

namespace Alice.Controller.Option
{
    public partial class OptionController
    {
        /// <summary>
        /// Downloads every asset bundle of the local hash list whose local copy is missing or
        /// differs from the server. The player confirms the total size first; a gauge counts the
        /// files, and the mask is hidden when the last one is done. Nothing to fetch does nothing.
        /// </summary>
        IEnumerator DownloadingAll()
        {
            var platformPrefix = RenvaNix.AssetBundles.Utility.GetPlatformName() + "/";
            var hashFileList = new List<HashFile>();
            foreach (var hashFile in AGABResList.ReadFromLocal().fileList.Values)
            {
                string existIn = null;
                byte[] buffer = null;
                if (!LoadABOperationLocal.LocalABIdenticalWithServer(hashFile.fileName.Replace(platformPrefix, string.Empty), ref existIn, ref buffer))
                {
                    hashFileList.Add(hashFile);
                }
            }

            long totalBytes = hashFileList.Sum(hashFile => hashFile.bytes);
            if (totalBytes <= 0)
            {
                yield break;
            }

            // Shows the size popup, then the tips mask once the player accepts.
            yield return AGUtil.OnDownloadConfirm(totalBytes);

            var eventMaskCanvas = SingletonMonoBehaviour<EventMaskCanvas>.Instance;
            eventMaskCanvas.InitializeGauge(hashFileList.Count);
            eventMaskCanvas.ShowGauge();
            bool isFinished = false;
            StartCoroutine(DownloadingCoroutine(hashFileList, () => { isFinished = true; }, bytes => { eventMaskCanvas.ProgressGauge(); }));
            yield return new UnityEngine.WaitUntil(() => isFinished);

            eventMaskCanvas.HideGauge();
            eventMaskCanvas.Hide(MaskType.Tips);
        }
    }
}
