/*
 * Downloads and checks game resource files, such as movie (.usm) and sound (.acb/.awb) files
 * listed in the resource file master, while driving the shared EventMaskCanvas loading mask, tips
 * and gauge. The public entry points build a list of master records, pass it to
 * CheckResourceFileInternal to keep only files that need downloading, then pass that list to
 * DownloadResourceFileInternal. DownloadResourceFileInternal asks for confirmation and runs up to
 * ten DownloadingCoroutine workers that share one list. The resource master version is compared
 * with the last checked version stored in Kvs, and the isFullResourceCheck field marks when a run
 * may record a new checked version. DownloadTutorialResourceFile instead copies bundled tutorial
 * sound files from streaming assets into the save directory.
 */
using Alice.Controller.Common;
using Alice.Controller.Tutorial;
using Alice.ControllerExtension.Tutorial;
using Alice.Data.Login;
using Alice.Model.Mst;
using Alice.Model.Tutorial;
using Alice.Model.User;
using Alice.View.Common;
using Alice.View.Common.Popup;
using Alice.View.Tips;
using Theater.Data.Login;
using RenvaNix.Core.Common;
using RenvaNix.Core.Local;
using RenvaNix.Manager.ResourceFile;
using RenvaNix.Model.ResourceFile;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Alice.Manager.Common
{
    public class ResourceFileDownloadManager : RenvaNix.Core.Common.SingletonMonoBehaviour<ResourceFileDownloadManager>
    {
        /// <summary>
        /// Names that DownloadResourceFile keeps out of its version-driven download. The names
        /// added to it during a call remain in this instance field for later calls on the same
        /// instance.
        /// </summary>
        private List<string> notPreLoadMovieResourceNames = new List<string>()
        {
            "cri/" + MoviePattern.GvGTutorialMovie1 + ".usm",
            "cri/" + MoviePattern.GvGTutorialMovie2 + ".usm",
            "cri/" + MoviePattern.GvGTutorialMovie3 + ".usm",
            "cri/" + MoviePattern.GvGTutorialMovie4 + ".usm",
            "cri/" + MoviePattern.QuestHatredMovie + ".usm",
        };
        /// <summary>
        /// True only while DownloadResourceFile runs its check and download.
        /// CheckResourceFileInternal and DownloadResourceFileInternal read it to decide whether to
        /// store the current master version as checked.
        /// </summary>
        private bool isFullResourceCheck = false;
        public List<string> tutorialMovieResourceNames = new List<string>()
        {
            "cri/TutorialMovie1.usm",
            "cri/TutorialOP.usm",
            "cri/TutorialMovie2.usm",
            "cri/TutorialMovie3.usm",
        };
        public List<string> gvgResourceList = new List<string>()
        {
            "cri/GvGBoxGacha.usm",
            "cri/GvGWinMovie.usm",
            "cri/GvGTutorialOP1.usm",
            "cri/GvGTutorialOP2.usm", //gvg 3連敗時動畫
        };

        /// <summary>
        /// Works out which resources to fetch from tutorial progress, guild mini-tutorial progress,
        /// the movie master and downloadAll. It then checks those files and downloads the ones that
        /// need it. The callback receives whether any file needed downloading, not whether the
        /// download succeeded.
        /// </summary>
        public IEnumerator DownloadResourceFile(bool downloadAll, System.Action<bool> callback, bool isShowProcess = true)
        {
            if (isShowProcess)
            {
                // 最初に一度だけ呼ばないと途中でローディング島が変わる可能性がある
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.TotalLoading(1);
                // ローディング中のゲートを表示
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.ShowProcess();
            }

            var downloadResourceList = new List<string>();
            // The isDownload* flags are changed on this object below, but they are stored again
            // only by downloadFinsihed. That happens only after a download with a nonzero total
            // size ends without error.
            var resourceFileDownloadStatusData = StoredValueBase.GetValue<ResourceFileDownloadStatusData>();
            // チュートリアル中であれば、不要なリソースはダウンロードしない
            // チュートリアル完了済みならチュートリアルリソースのダウンロードはしない
            yield return StartCoroutine(
                Aries.Common.AriesSingleton<UserModelRepository>.Instance.GetUserData(userModel =>
                {
                    // A player who has finished the tutorial skips the tutorial movies in the
                    // version-driven pass. A player still in the tutorial gets them queued once,
                    // and the stored flag keeps them from being queued again.
                    if (userModel.IsTutorialCompleted())
                    {
                        notPreLoadMovieResourceNames.AddRange(tutorialMovieResourceNames);
                    }
                    else
                    {
                        if (!resourceFileDownloadStatusData.isDownloadTutorialRes)
                        {
                            resourceFileDownloadStatusData.isDownloadTutorialRes = true;
                            downloadResourceList.AddRange(tutorialMovieResourceNames);
                        }
                    }

                    // downloadAll forces the tutorial movies in once if the flag is still unset.
                    // When the branch above has just queued them, the flag is already true and
                    // nothing is added twice.
                    if (downloadAll && !resourceFileDownloadStatusData.isDownloadTutorialRes)
                    {
                        resourceFileDownloadStatusData.isDownloadTutorialRes = true;
                        downloadResourceList.AddRange(tutorialMovieResourceNames);
                    }
                })
            );

            // Until the GuildRelease mini-tutorial is finished, the GvG movies are left out. After
            // it is finished, they are queued once, guarded by isDownloadGvgRes.
            if (!MiniTutorialControllerExtension.hasFinishMiniTutorial(MiniTutorialType.GuildRelease))
            {
                notPreLoadMovieResourceNames.AddRange(gvgResourceList);
            }
            else
            {
                if (!resourceFileDownloadStatusData.isDownloadGvgRes)
                {
                    resourceFileDownloadStatusData.isDownloadGvgRes = true;
                    downloadResourceList.AddRange(gvgResourceList);
                }
            }

            if (downloadAll && !resourceFileDownloadStatusData.isDownloadGvgRes)
            {
                resourceFileDownloadStatusData.isDownloadGvgRes = true;
                downloadResourceList.AddRange(gvgResourceList);
            }

            var movieResourceModelList = Aries.Common.AriesSingleton<MovieResourceMstModelRepository>.Instance.GetAll();

            // A movie that cannot play now, or whose IsPreDownLoad is 0, goes to the skip list.
            // Any other movie is queued. With downloadAll every movie is queued again, so a name
            // can appear twice, which the Contains filter below tolerates.
            foreach (var movieResourceModel in movieResourceModelList)
            {
                if (!RenvaNix.Core.Common.SingletonMonoBehaviour<MovieResourceManager>.Instance.IsCanPlay(movieResourceModel) ||
                    movieResourceModel.IsPreDownLoad == 0)
                {
                    notPreLoadMovieResourceNames.Add("cri/" + movieResourceModel.ResourceName + ".usm");
                }
                else
                {
                    downloadResourceList.Add("cri/" + movieResourceModel.ResourceName + ".usm");
                }

                if (downloadAll)
                {
                    downloadResourceList.Add("cri/" + movieResourceModel.ResourceName + ".usm");
                }
            }

            // On the first downloadAll run, every name on the skip list is also queued, including
            // tutorial and GvG names added earlier in this call.
            if (downloadAll && !resourceFileDownloadStatusData.isDownloadMovieRes)
            {
                resourceFileDownloadStatusData.isDownloadMovieRes = true;
                downloadResourceList.AddRange(notPreLoadMovieResourceNames);
            }

            var hasUpdate = HasResourceFileUpdate;
            var downloadResourceListExists = downloadResourceList.Count > 0;

            // A master record is kept when the master version changed and its name is not on the
            // skip list, or when its name was queued explicitly. For example, with no version
            // change and an empty queue, the filter keeps nothing, the check gets an empty list,
            // and no popup appears.
            var resourceFileMstList =
                Aries.Common.AriesSingleton<ResourceFileMstModelRepository>.Instance.GetAll()
                .Where(x =>
                {
                    var matchByVersion = false;
                    var matchByDownload = false;
                    if (hasUpdate)
                    {
                        matchByVersion = !notPreLoadMovieResourceNames.Contains(x.ResourceFileMstRecord.resourceName);
                    }
                    if (downloadResourceListExists)
                    {
                        matchByDownload = downloadResourceList.Contains(x.ResourceFileMstRecord.resourceName);
                    }

                    return matchByVersion || matchByDownload;
                }).ToList();

            List<ResourceFileMstModel> resultResourceModelList = null;
            // Must be set before the check so that an empty check result can store the master
            // version as checked.
            isFullResourceCheck = true;
            yield return CheckResourceFileInternal(resourceFileMstList, res => resultResourceModelList = res);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.TotalLoading(1);
            // DownloadingCoroutine takes items from index 0, so reversing the list makes files
            // download in the opposite order from the check result.
            resultResourceModelList.Reverse();

            // Captured now because the download workers remove each model from this same list,
            // leaving it empty afterwards.
            var requireDownload = resultResourceModelList.Count > 0;
            if (resultResourceModelList.Count > 0)
            {
                // ローディング中のゲートを表示
                if (isShowProcess)
                {
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Character);
                }
            }

            // On success, marks the tutorial download as finished for all users and stores the
            // updated isDownload* flags.
            System.Action<bool> downloadFinsihed = (error) =>
            {
                if (!error)
                {
                    Aries.Common.AriesSingleton<Kvs>.Instance.SetDataForAllUser(new TutorialDownloadStatusData()
                    {
                        isDownloadFinished = true
                    });
                    StoredValueBase.SetValue<ResourceFileDownloadStatusData>(resourceFileDownloadStatusData);
                }
            };
            // isShowProcess is passed as showTips, so the tips mask during the download appears
            // only when progress display was requested.
            yield return DownloadResourceFileInternal(resultResourceModelList, MaskType.Tips, TipsMstModel.TipsType.Character, isShowProcess, downloadFinsihed);
            isFullResourceCheck = false;

            // Runs even when isShowProcess was false and ShowProcess was never called.
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideProcess();

            if (callback != null)
            {
                callback(requireDownload);
            }
        }

        /// <summary>
        /// Makes sure the tutorial sound files exist in the save directory by copying them from
        /// streaming assets. Each name is matched to its master record only to get its resource
        /// name.
        /// </summary>
        public IEnumerator DownloadTutorialResourceFile(System.Action callback)
        {
            // 音声
            var voiceFileList = new List<string> {
                "cri/se_tutorial.acb",
                // 決定：Decide
                "cri/cv_tutorial.acb",
                "cri/cv_tutorial.awb",
                // 以下、排出で使用
                "cri/cv_gacha_Serif.acb",// [振り直し][開封]
                "cri/cv_gacha_Serif.awb",
                // チュートリアル：TutorialNameInput
                "cri/bgm_gacha.awb", // [下へスワイプ][スワイプ連打][結果画面][リザルト画面上]
                "cri/bgm_gacha.acb",
                // チュートリアル：TutorialNameInput
                "cri/bgm_mypage.awb",// [下へスワイプ]
                "cri/bgm_mypage.acb",
            };

            // リソースファイルのリストを取得
            var resourceFileList = Aries.Common.AriesSingleton<ResourceFileMstModelRepository>
                                            .Instance.GetAll()
                                            .ToList();
            var allResourceList = voiceFileList.Select(name =>
                            resourceFileList.FirstOrDefault(model => model.ResourceFileMstRecord.resourceName == name)
                        ).ToList();

            // ダウンロード必要なリソースを抽出
            var downLoadList = new List<ResourceFileMstModel>();
            // Files already present at the save path are skipped, so later calls copy only the
            // files that are missing.
            foreach (var data in allResourceList)
            {
                string t_filePath = Path.Combine(AG.Protocol.AGABResList.GetSaveDir(), data.ResourceFileMstRecord.resourceName);
                if (File.Exists(t_filePath) == false)
                {
                    downLoadList.Add(data);
                }
            }

            int dlCount = downLoadList.Count();
            if (dlCount > 0)
            {
                var dlResourceFileMstList = new List<ResourceFileMstModel>();

                // ローディング量初期化
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetGauge(0, dlCount);

                int gauge = 0;
                foreach (var data in downLoadList)
                {
                    string uri = System.IO.Path.Combine(AG.AGUtil.GetStreamingAssetsPath(), data.ResourceFileMstRecord.resourceName);
                    string saveFilepath = Path.Combine(AG.Protocol.AGABResList.GetSaveDir(), data.ResourceFileMstRecord.resourceName);
                    // All copies start at once as separate coroutines. Each one raises the shared
                    // gauge count when it finishes.
                    StartCoroutine(loadCriwareDatasets(uri, saveFilepath, () =>
                    {
                        // クリエイティブ更新などでローディング処理が止まっていると思われるため
                        // Criwareのバイナリ書き出し⇒ゲージ更新 の流れにする
                        gauge++;
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetGauge(gauge, dlCount);
                    }));
                }
                // loadCriwareDatasets calls onfinish even after an error, so the count reaches
                // dlCount and this wait ends whether or not every copy succeeded.
                yield return new WaitUntil(() => gauge >= dlCount);
            }

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// Reads the file at uri with WWW and writes its bytes to outputFilePath, creating the
        /// parent directory first. Read and write errors are only logged. onfinish runs in every
        /// case.
        /// </summary>
        private IEnumerator loadCriwareDatasets(string uri, string outputFilePath, System.Action onfinish = null)
        {
            if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
            }

            WWW www = new WWW(uri);
            yield return www;

            if (www.error == null)
            {
                try
                {
                    File.WriteAllBytes(outputFilePath, www.bytes);
                }
                catch (Exception e)
                {
                    Debug.LogError("loadCriwareDatasets catch error::" + e);
                }
            }
            else
            {
                Debug.LogError("loadCriwareDatasets error::" + www.error);
            }

            www.Dispose();
            www = null;

            if (onfinish != null)
            {
                onfinish();
            }
        }

        /// <summary>
        /// Downloads the movie named after a MoviePattern value. For example, a value named
        /// QuestOpening maps to "cri/QuestOpening.usm" and must match a master record name exactly.
        /// The tips mask is shown before the lookup and hidden at the end.
        /// </summary>
        public IEnumerator DownloadMovieResourceFileByPattern(MoviePattern moviePattern, System.Action callback)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingImage(LoadingImageType.movie);
            var resourceName = "cri/" + moviePattern + ".usm";
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Quest);
            var getAllResourceList = Aries.Common.AriesSingleton<ResourceFileMstModelRepository>.Instance.GetAll().ToList();
            var targetResource = getAllResourceList
                                .Where(model => model.ResourceFileMstRecord.resourceName == resourceName)
                                .FirstOrDefault();
            // An unknown pattern hides the mask shown above and still calls the callback.
            if (targetResource == null)
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);
                if (callback != null)
                {
                    callback();
                }
                yield break;
            }

            // 新しいリソースチェック
            List<ResourceFileMstModel> targetResourceList = null;
            // The check is limited to this one record. If the file is already up to date, the
            // result is empty and the download step does nothing.
            var checkModels = new List<ResourceFileMstModel>();
            checkModels.Add(targetResource);
            yield return CheckResourceFileInternal(
                checkModels,
                (List<ResourceFileMstModel> res) => targetResourceList = res);

            // When the result is empty, the total size is 0, so no popup appears and the method
            // moves straight on to hiding the mask.
            yield return DownloadResourceFileInternal(targetResourceList, MaskType.Tips, TipsMstModel.TipsType.Quest);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);

            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /**
         *
         * ファイル名でリソースを読み込む ※ファイル名には拡張子を含めません
         *
         */
        public IEnumerator DownloadMovieResourceFileByResourceName(string fileName, System.Action callback)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingImage(LoadingImageType.movie);
            string resourceName = fileName;
            if (resourceName.IndexOf("cri") < 0)
            {
                resourceName = "cri/" + resourceName + ".usm";
            }
            var getAllResourceList = Aries.Common.AriesSingleton<ResourceFileMstModelRepository>.Instance.GetAll().ToList();
            var targetResource = getAllResourceList
                                .Where(model => model.ResourceFileMstRecord.resourceName == resourceName)
                                .FirstOrDefault();
            if (targetResource == null)
            {
                Debug.LogWarning(resourceName + "はありません");
                if (callback != null)
                {
                    callback();
                }
                yield break;
            }

            // 新しいリソースチェック
            List<ResourceFileMstModel> targetResourceList = null;
            var checkModels = new List<ResourceFileMstModel>();
            checkModels.Add(targetResource);
            yield return CheckResourceFileInternal(
                checkModels,
                (List<ResourceFileMstModel> res) => targetResourceList = res);

            // Unlike the pattern version, the tips mask is shown only when the check found
            // something to download. The Hide call below still runs either way.
            if (targetResourceList != null && targetResourceList.Count > 0)
            {
                SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Quest);
            }

            yield return DownloadResourceFileInternal(targetResourceList, MaskType.Tips, TipsMstModel.TipsType.Quest);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);

            if (callback != null)
            {
                callback();
            }
            yield break;
        }

        /**
         *
         * ファイル名でリソースを読み込む ※ファイル名には拡張子を含めません
         *
         */
        public IEnumerator DownloadMovieResourceFileByResourceName(string fileName, System.Action<string> callback)
        {
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingImage(LoadingImageType.movie);
            string resourceName = fileName;
            if (resourceName.IndexOf("cri") < 0)
            {
                resourceName = "cri/" + resourceName + ".usm";
            }
            var getAllResourceList = Aries.Common.AriesSingleton<ResourceFileMstModelRepository>.Instance.GetAll().ToList();
            var targetResource = getAllResourceList
                                .Where(model => model.ResourceFileMstRecord.resourceName == resourceName)
                                .FirstOrDefault();
            if (targetResource == null)
            {
                Debug.LogWarning(resourceName + "はありません");
                if (callback != null)
                {
                    callback(resourceName);
                }
                yield break;
            }

            // 新しいリソースチェック
            List<ResourceFileMstModel> targetResourceList = null;
            var checkModels = new List<ResourceFileMstModel>();
            checkModels.Add(targetResource);
            yield return CheckResourceFileInternal(
                checkModels,
                (List<ResourceFileMstModel> res) => targetResourceList = res);

            yield return DownloadResourceFileInternal(targetResourceList, MaskType.Tips, TipsMstModel.TipsType.Quest);

            if (callback != null)
            {
                callback(resourceName);
            }
            yield break;
        }

        /// <summary>
        /// Downloads the master records whose names appear in fileNameList with an exact match.
        /// Names with no master record are dropped without notice. The mask and gauge are shown for
        /// the whole run.
        /// </summary>
        public IEnumerator DownloadResourceFileList(List<string> fileNameList,
                System.Action callback = null)
        {

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips,
                    TipsMstModel.TipsType.Quest);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.ShowGauge(LoadingImageType.normal);

            var resourceFileMstList =
                Aries.Common.AriesSingleton<ResourceFileMstModelRepository>.Instance.GetAll()
                    .Where(x => fileNameList.Contains(x.ResourceFileMstRecord.resourceName)).ToList();
            // 新しいリソースチェック
            List<ResourceFileMstModel> resultResourceModelList = null;
            yield return CheckResourceFileInternal(
                resourceFileMstList,
                (List<ResourceFileMstModel> res) => resultResourceModelList = res);

            // ダウンロード＆ゲージ制御
            yield return DownloadResourceFileInternal(resultResourceModelList, MaskType.Tips, TipsMstModel.TipsType.Quest);

            // Waits briefly before hiding the mask and gauge once the download ends.
            yield return new WaitForSeconds(0.1f);

            SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);
            SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideGauge();
            // 終了
            if (callback != null)
            {
                callback();
            }

        }

        /// <summary>
        /// Passes the name straight to ResourceFileManager, which does the deletion.
        /// </summary>
        public void DeleteResourceFileByName(string fileName)
        {
            Aries.Common.AriesSingleton<ResourceFileManager>.Instance.DeleteResourceFileByName(fileName);
        }

        // リソースファイルのバージョンマスタが更新されているか
        public bool HasResourceFileUpdate
        {
            get
            {
                return GetResourceFileMstVersion() != GetResourceFileMstLastCheckVersion();
            }
        }

        /// <summary>
        /// True when no tutorial download status has been stored for all users yet, or when its
        /// isDownloadFinished is false.
        /// </summary>
        public static bool TutorialDownloadNotFinish()
        {
            var tutorialDownloadStatusData = Aries.Common.AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<TutorialDownloadStatusData>();
            return tutorialDownloadStatusData == null || !tutorialDownloadStatusData.isDownloadFinished;
        }

        /// <summary>
        /// Runs ResourceFileManager.FilterByRequireDownload as a separate coroutine and waits on a
        /// flag until it reports back, updating the gauge with the count checked so far. The
        /// callback always gets a non-null list, which is empty when nothing needs downloading.
        /// </summary>
        private IEnumerator CheckResourceFileInternal(
                List<ResourceFileMstModel> targetResourceList,
                System.Action<List<ResourceFileMstModel>> callback)
        {
            Debug.Log("リソースダウンロードチェック開始:" + targetResourceList.Count());

            // ダウンロード対象のリソース
            var requireDownloadResourceModelList = new List<ResourceFileMstModel>();
            var isCheckedResourceFile = false;
            StartCoroutine(Aries.Common.AriesSingleton<ResourceFileManager>.Instance.FilterByRequireDownload(
                targetResourceList,
                count =>
                {
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetGauge(count, targetResourceList.Count());
                },
                param =>
                {
                    // An empty result in a full check means everything checked is up to date, so
                    // the current master version is stored as checked; later HasResourceFileUpdate
                    // then reports false until the master version changes.
                    if (param == null || param.Count() == 0)
                    {
                        if (isFullResourceCheck)
                        {
                            RegistResourceFileMstLastCheckVersion(GetResourceFileMstVersion());
                        }
                    }
                    else
                    {
                        requireDownloadResourceModelList = param.ToList();
                    }
                    isCheckedResourceFile = true;
                }));
            // The filter's callback is the only place that sets this flag. The wait lasts until
            // that callback runs.
            yield return new WaitUntil(() => isCheckedResourceFile);

            // ダウンロード対象のリソースがあれば、ダウンロードする
            callback(requireDownloadResourceModelList);

        }

        /// <summary>
        /// Sums the master sizes, asks the user to confirm, then downloads with a shared work list
        /// and a byte-based gauge. When the total is 0, nothing runs and onFinish is never called.
        /// </summary>
        private IEnumerator DownloadResourceFileInternal(
            List<ResourceFileMstModel> requireDownloadResourceModelList,
            MaskType maskType, TipsMstModel.TipsType tipsType, bool showTips = true,
            System.Action<bool> onFinish = null)
        {
            //requireDownload.Count > 0 == true なので、ここにfilterを掛ける
            {
                // 容量計算
                var downloadBytes = 0;
                for (int i = 0; i < requireDownloadResourceModelList.Count; i++)
                {
                    int resourceSize = 0;
                    // TryParse leaves resourceSize at 0 for a size that cannot be parsed, so such
                    // a file adds nothing to the total. Files with 0 size are still downloaded if
                    // another file makes the total nonzero.
                    int.TryParse(requireDownloadResourceModelList[i].ResourceFileMstRecord.size, out resourceSize);
                    downloadBytes += resourceSize;
                }
                if (downloadBytes > 0)
                {
                    var downloadMB = AG.AGUtil.ByteToMB(downloadBytes) + " MB";
                    var isDownloadApply = false;
                    var msg = string.Format("準備下載{0}檔案", downloadMB);
                    Alice.Controller.Common.BaseController.Instance.OnShowPopup<GeneralPopupView.InitData>("CommonOKPopup",
                    new GeneralPopupView.InitData(msg, () =>
                    {
                        isDownloadApply = true;
                    }, null), null);
                    // Only the OK action sets the flag, so nothing is downloaded until the popup
                    // is confirmed.
                    yield return new WaitUntil(() => isDownloadApply);

                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingHintText(string.Format("剩餘{0}檔案", downloadMB));
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetGauge(0, downloadBytes);
                    if (showTips)
                    {
                        SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(maskType, tipsType);
                    }


                    Debug.Log("リソースダウンロード開始:" + requireDownloadResourceModelList.Count());
                    foreach (var v in requireDownloadResourceModelList)
                    {
                        Debug.Log(v.ResourceFileMstRecord.resourceName);
                    }

                    // Starts one worker for each file, up to 10. For example, 3 files start 3
                    // workers, and 25 files start 10 workers that take turns pulling from the
                    // list.
                    var parallelCount = Mathf.Min(10, requireDownloadResourceModelList.Count);
                    var remainCount = parallelCount;
                    var isError = false;
                    // Holds the bytes still remaining. For example, with a total of 3000,
                    // finishing a file of 1000 leaves 2000 remaining, so the gauge shows 1000 of
                    // 3000.
                    var downloadedByte = downloadBytes;
                    for (int i = 0; i < parallelCount; ++i)
                    {
                        StartCoroutine(DownloadingCoroutine(requireDownloadResourceModelList, () =>
                        {
                            --remainCount;
                        },
                        err =>
                        {
                            // An error is only recorded and logged. The worker moves on to the
                            // next file, so the other downloads continue.
                            isError = true;
                            Debug.LogWarning(err);
                        },
                        downloadedBytes =>
                        {
                            downloadedByte -= downloadedBytes;
                            var dlMB = AG.AGUtil.ByteToMB(downloadedByte) + " MB";
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingHintText(string.Format("剩餘{0}檔案", dlMB));
                            SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetGauge(downloadBytes - downloadedByte, downloadBytes);
                        }
                        ));
                    }

                    // Each worker decrements remainCount once, when it finds the list empty, so
                    // the wait ends after every file has been attempted.
                    yield return new WaitUntil(() => remainCount == 0);
                    SingletonMonoBehaviour<EventMaskCanvas>.Instance.SetLoadingHintText(string.Empty);

                    // リソースファイルのバージョンチェックを更新
                    if (!isError && isFullResourceCheck)
                    {
                        RegistResourceFileMstLastCheckVersion(GetResourceFileMstVersion());
                    }

                    if (onFinish != null)
                    {
                        onFinish(isError);
                    }
                }
            }
        }

        // 指定した同時ダウンロード数のコルーチン
        // ダウンロード完了/失敗するとmodelsから消える
        private IEnumerator DownloadingCoroutine(
            List<ResourceFileMstModel> models,
            System.Action onFinish,
            System.Action<string> onError,
            System.Action<int> onDownloadUpdate)
        {
            while (true)
            {
                var model = models.Count <= 0 ? null : models[0];
                if (model == null)
                {
                    break;
                }
                bool next = false;
                models.RemoveAt(0);
                // Both the error and the success callbacks set next, so the loop goes on to the
                // next model after either result.
                yield return Aries.Common.AriesSingleton<ResourceFileManager>.Instance.Load(model,
                    (err) =>
                    {
                        onError(err);
                        next = true;
                    }
                    ,
                    (downloadedBytes) =>
                    {
                        onDownloadUpdate(downloadedBytes);
                        next = true;
                    });
                yield return new WaitUntil(() => next);
            }

            // Runs once the shared list is empty, so each worker signals completion exactly once.
            onFinish();
        }

        /// <summary>
        /// リソースのマスターバージョンを取得
        /// </summary>
        /// <returns></returns>
        private int GetResourceFileMstVersion()
        {
            // Looks up the row for the ResourceFileMst table in the master version summary and
            // returns its version.
            var versionTableModel = Aries.Common.AriesSingleton<Rdb>.Instance.GetDataSync<Alice.Data.MstVersionSummary.MstVersionSummaryRecord>(r => r.mstTableId == (int)Alice.Net.Http.Mst.MstApi.MstTable.ResourceFileMst).FirstOrDefault();
            return versionTableModel.version;
        }

        /// <summary>
        /// リソースファイルチェック時のバージョンを取得
        /// </summary>
        /// <returns></returns>
        private int GetResourceFileMstLastCheckVersion()
        {
            // Reads the version stored for all users at the last full check, or 0 if none has been
            // stored yet.
            var resourceFileCheckVersionValue = Aries.Common.AriesSingleton<Kvs>.Instance.GetDataSyncForAllUser<ResourceFileCheckVersionValue>();
            return resourceFileCheckVersionValue == null ? 0 : resourceFileCheckVersionValue.version;
        }

        /// <summary>
        /// リソースファイルチェック時のバージョンを登録
        /// </summary>
        private void RegistResourceFileMstLastCheckVersion(int version)
        {
            // Stored for all users, so HasResourceFileUpdate compares later master versions
            // against this value.
            var value = new ResourceFileCheckVersionValue();
            value.version = version;
            Aries.Common.AriesSingleton<Kvs>.Instance.SetDataForAllUser(value);
        }
    }
}
