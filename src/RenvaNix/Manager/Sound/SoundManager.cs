/*
 * Plays, stops and tracks sounds through CRI Atom sources attached to this one GameObject. Init
 * must run first: it copies the configured CRI files from streaming assets to persistent data,
 * registers the ACF from that copy, reads the voice prefix, hooks the sequencer event callback and
 * starts a per-frame loop that sorts the attached sources into idle and working lists. Play reuses
 * an idle source or adds a new one. BGM playback keeps a resume position per cue, which the stop
 * methods update. Sheets count as BGM or voice by substrings of their names, and volume is set per
 * sound type through categories.
 */
using UnityEngine;
using RenvaNix.Core.Common;
using System.Collections;
using System.IO;
using System.Linq;
using System;
using System.Collections.Generic;
using Aries.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Config;
using RenvaNix.Manager.ResourceFile;

namespace RenvaNix.Manager.Sound
{
    public class SoundManager : SingletonMonoBehaviour<SoundManager>
    {
        #region フィールド

        private const float minimunVolume = 0f;

        private const float maximumVolume = 1f; 

		#region プロパティ

		/// <summary>
		/// Each default getter returns a constant equal to 1, the top of the range that SetVolume
		/// clamps to.
		/// </summary>
		public float DefaultBgmVolume { get { return defaultBgmVolume; } } 

		public float DefaultSeVolume { get { return defaultSeVolume; } } 

		public float DefaultVoiceVolume { get { return defaultVoiceVolume; } } 

        #endregion

        #region SerializeField

        /// <summary>
        /// Scene CriAtom whose cueSheets list LoadCueSheet checks, so that a sheet already added is
        /// skipped.
        /// </summary>
        [SerializeField]
        CriAtom criAtom; 

        #endregion
        /// <summary>
        /// Sources treated as playing. UpdateList rebuilds this list every frame, and Play and the
        /// Stop methods also change it directly, so it is current within a frame.
        /// </summary>
        List<CriAtomSource> workList = new List<CriAtomSource>();

        /// <summary>
        /// Sources not in Playing or Prep. Play takes one from here before it adds a new component.
        /// </summary>
        List<CriAtomSource> idleList = new List<CriAtomSource>();

        /// <summary>
        /// Last known BGM position per cue name, taken from the source's time truncated to int. It
        /// is written when a BGM is stopped or replaced, and Play reads it when continuous is set.
        /// The key is the cue name only, so equal cue names in different sheets share one entry.
        /// </summary>
        Dictionary<string, int> bgmPlayTimeList = new Dictionary<string, int>();

        /// <summary>
        /// Set by OnApplicationPause. While it is true, Play and PlaySingleVoice return without
        /// playing.
        /// </summary>
        bool isApplicationPause;

        /// <summary>
        /// Voice sheet prefix read from ISoundFileConfig in Init. StopVoiceAll matches it with
        /// StartsWith, while IsVoice tests for the substring "cv" instead.
        /// </summary>
        string cvFilePrefix;

		private const float defaultBgmVolume = 1f;

        private const float defaultSeVolume = 1f;

        private const float defaultVoiceVolume = 1f; 

        /// <summary>
        /// Pending action set by SetNextBgm and run by SequencerEventCallback. Play sets it back to
        /// null at its end, so a queued next-BGM runs once, and after that a new one can be queued.
        /// </summary>
        static Action eventCallback;

        /// <summary>
        /// Static holder for the delegates that the Test methods pass to SetEventCallback, so they
        /// stay referenced after those calls return.
        /// </summary>
        static CriAtomExSequencer.EventCbFunc eventCbFunc;

        /// <summary>
        /// Registered in Init with a tab separator. It logs each tab-separated part of the event
        /// string and then runs any pending eventCallback, such as a BGM switch queued by
        /// SetNextBgm.
        /// </summary>
        static void SequencerEventCallback(string eventParamsString) {
            var splited = eventParamsString.Split('\t');
            splited.ForEach(x => Debug.Log("SequencerEventCallback ".WithColor("lime") + x));
            if (eventCallback != null) eventCallback();
        }

        #endregion
        #region 初期化処理

        /// <summary>
        /// Static base that the path helpers use when isStreamingAssets is true. Init first sets it
        /// to the streaming assets path and then replaces it with persistentDataPath, so after Init
        /// those helpers point at the extracted copies.
        /// </summary>
        static string streamingAssetsPath;

        /// <summary>
        /// Set at the end of Init. Any later Init call only runs its callback.
        /// </summary>
        bool isInit;

        /// <summary>
        /// Copies each configured CRI file, one at a time, from streaming assets to the same
        /// relative path under persistentDataPath. It creates the target folder if needed, reads
        /// the file with WWW, saves the bytes over any existing file and waits for the end of the
        /// frame before the next file.
        /// </summary>
        IEnumerator ExtractCriwareDatasets() {

            var criwareFiles = DefaultContainer.Resolve<IResourceFileConfig>().criwareFiles;
            foreach(var filename in criwareFiles) {

                var uri = Application.streamingAssetsPath + "/" + filename;
                var outputFilePath = Application.persistentDataPath + "/" + filename;

                    if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
                    }
                    // The loop yields until the request finishes, so the bytes are complete before
                    // they are saved.
                    var www = new WWW(uri);
                    yield return www;
                    SaveCriwareDatasets(www, outputFilePath);
                    yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Writes the downloaded bytes and logs whether the file exists afterwards.
        /// </summary>
        void SaveCriwareDatasets(WWW www, string outputPath) {
            File.WriteAllBytes(outputPath, www.bytes);


                if (File.Exists(outputPath)) {
                    Debug.Log("File successfully saved at: " + outputPath);
                }
            else{
                    Debug.Log("Failure!! - File does not exist at: " + outputPath);

            }

        }

        #region 初期化処理

        /// <summary>
        /// Must finish before any playback. The ACF path is first built under streaming assets,
        /// then rebuilt under persistent data after extraction, and only the second path is
        /// registered.
        /// </summary>
        public IEnumerator Init(Action callback) {
            if (isInit) {
                if (callback != null) callback();
                yield break;
            }

            string acfFileName = DefaultContainer.Resolve<IResourceFileConfig>().acfFileName;

            streamingAssetsPath = UnityEngine.Application.streamingAssetsPath;
			string acfFilePath = System.IO.Path.Combine (streamingAssetsPath, acfFileName);

            // Waits for every file to be copied before the ACF is registered from the copy.
            yield return StartCoroutine(ExtractCriwareDatasets());

            // From here on, streamingAssetsPath holds the persistent data path, which also changes
            // what the static path helpers return.
            streamingAssetsPath = UnityEngine.Application.persistentDataPath;
            acfFilePath = System.IO.Path.Combine(streamingAssetsPath, acfFileName);

            CriAtomEx.RegisterAcf(null, acfFilePath);

            cvFilePrefix = DefaultContainer.Resolve<ISoundFileConfig>().cvFilePrefix;

            // Sequencer events arrive as one tab-joined string, which SequencerEventCallback
            // splits.
            CriAtomExSequencer.SetEventCallback(SequencerEventCallback, "\t");

            yield return 0;

            // UpdateList keeps running for the life of this component. The callback runs before
            // isInit is set.
            StartCoroutine(UpdateList());
            if (callback != null) callback();
            isInit = true;
        }

        #endregion

        /// <summary>
        /// Test1 to Test4 each replace the sequencer callback that Init registered with their own
        /// delegate. After any of them runs, SequencerEventCallback and any pending SetNextBgm
        /// action no longer fire.
        /// </summary>
        public void Test1() {
            Debug.Log("Test1".WithColor("orange"));
            CriAtomExSequencer.SetEventCallback((string x) => {}, "\t");
        }

        public void Test2() {
            Debug.Log("Test2".WithColor("orange"));
            eventCbFunc = (string x) => {};
            CriAtomExSequencer.SetEventCallback(eventCbFunc, "\t");
        }

        public void Test3() {
            Debug.Log("Test3".WithColor("orange"));
            eventCbFunc = Test3Deleg;
            CriAtomExSequencer.SetEventCallback(eventCbFunc, "\t");
        }

        public static void Test3Deleg(string testtext) {
        }

        public void Test4() {
            Debug.Log("Test4".WithColor("orange"));
            eventCbFunc = Test4Deleg;
            CriAtomExSequencer.SetEventCallback(eventCbFunc, "\t");
        }

        public static void Test4Deleg(string testtext) {
            Debug.Log("Test4Deleg".WithColor("orange"));
        } 

        #endregion

        /// <summary>
        /// Applies the three volumes through SetVolume, so each is clamped to 0..1.
        /// </summary>
        public void InitVolume(float bgmVolume, float seVolume, float voiceVolume) {
            SetVolume(SoundType.Bgm, bgmVolume);
            SetVolume(SoundType.Se, seVolume);
            SetVolume(SoundType.Voice, voiceVolume);
        }

        #region 状態管理

        /// <summary>
        /// 接続されているCriAtomSourceのリストを一定間隔で更新する。
        /// </summary>
        IEnumerator UpdateList() {
            // Every frame, both lists are rebuilt from all CriAtomSource components on this
            // object. Sources in Playing or Prep are working and all others are idle, which
            // replaces whatever Play or Stop changed earlier in the frame.
            while (true) {
                CriAtomSource[] atomSources = GetComponents<CriAtomSource>();
                idleList = atomSources.Where(c => c.status != CriAtomSource.Status.Playing && c.status != CriAtomSource.Status.Prep).ToList(); // フリーリスト
                workList = atomSources.Except(idleList).ToList(); // 稼働中リスト
                yield return 0;
            }
        }

        #endregion

        #region 再生

        public bool IsPlaying(SoundPlayData data) {
            return IsPlaying(data.cueSheetName, data.cueName);
        }

        /// <summary>
        /// Checks workList, so a source counts as playing from the Play call until UpdateList sees
        /// it leave Playing or Prep, or a Stop method removes it.
        /// </summary>
        public bool IsPlaying(string cueSheetName, string cueName) {
            return workList.Any(source => source.cueSheet == cueSheetName && source.cueName == cueName);
        }

        public IEnumerable<SoundPlayData> GetPlayingBgm() {
            // Lazy query over the list object held at call time. It yields one SoundPlayData per
            // working source whose sheet name contains "bgm".
            return workList.Where(s => IsBgm(s.cueSheet)).Select(s => new SoundPlayData(s.cueSheet, s.cueName));
        }

        /// <summary>
        /// 再生中のものがあったら止めて単発再生。毎フレーム完走したSE、VOICEが Stopping -> Inactive になったタイミングで接続を解除する。
        /// </summary>
        public void Play(string cueSheetName, string cueName, bool continuous = false, int startTime = 0) {
            // While paused nothing plays. A cue that is not in a loaded sheet logs a warning and
            // returns.
            if (isApplicationPause) return;
            if (!IsExist(cueSheetName, cueName)) {
               Debug.LogWarning("Sound ".WithColor("red") + cueSheetName + " " + cueName + "がありません。");
                return;
            }
            CriAtomSource criAtomSource = null;
            // Takes the first idle source. Only when none is idle is a new CriAtomSource component
            // added to this GameObject.
            if (idleList.Count() == 0) {
                // free接続がなかったら作る
                criAtomSource = gameObject.AddComponent<CriAtomSource>();
            } else {
                // free接続があったら取り出す
                criAtomSource = idleList.FirstOrDefault();
                idleList.Remove(criAtomSource);
            }
            criAtomSource.startTime = startTime;
            // Bgmの場合、worldListに存在しているものは破棄し、再生中の情報をセットする。
            if (IsBgm(cueSheetName)) {
                // If the same BGM cue is already working, the taken source goes back to idleList
                // and nothing restarts, so repeated calls do not reset the track.
                var isAny = workList.Any(i => i.cueSheet == cueSheetName && i.cueName == cueName);
                if (isAny) {
                    idleList.Add(criAtomSource);
                    return;
                }

                // Every other working BGM has its current time saved and is stopped, so a new BGM
                // replaces the old one.
                workList.Where(s => IsBgm(s.cueSheet)).ForEach(s => {
                    bgmPlayTimeList[s.cueName] = (int)s.time;
                    s.Stop();
                });

                // The first play of a cue records startTime. Later, with continuous set, playback
                // resumes from the saved time: a track stopped at 42000 starts at 42000. Without
                // continuous, the saved entry is reset to the given startTime.
                if (!bgmPlayTimeList.ContainsKey(cueName)) {
                    bgmPlayTimeList.Add(cueName, startTime);
                } else if(continuous) {
                    criAtomSource.startTime = bgmPlayTimeList[cueName];
                } else {
                    bgmPlayTimeList[cueName] = startTime;
                }
            }

            criAtomSource.cueSheet = cueSheetName;
            criAtomSource.cueName = cueName;
            // Added to workList at once, so IsPlaying and the BGM checks see it before
            // UpdateList's next pass.
            workList.Add(criAtomSource);
            criAtomSource.Play();

            // Any successful Play, SE included, discards a pending SetNextBgm action, and this
            // also happens after a Play that the action itself triggered.
            eventCallback = null;
        }

        /// <summary>
        /// Ignores sheets that are not voice sheets. Every working voice source is stopped before
        /// playing, but those sources stay in workList until UpdateList sees them stop.
        /// </summary>
        public void PlaySingleVoice(string cueSheetName, string cueName, bool continuous = false) {
            if (isApplicationPause) return;
            if (!IsVoice(cueSheetName)) return;

            var voices = workList.Where(s => IsVoice(s.cueSheet));
            voices.ForEach(s => s.Stop());

            Play(cueSheetName, cueName, continuous);
        }

        public void Play(SoundPlayData data, bool continuous = false) {
            Play(data.cueSheetName, data.cueName, continuous);
        }

        /// <summary>
        /// Polls the first working BGM each frame and takes its time modulo timeLength as the
        /// position within a loop of that length. With timeLength 8000, time 23990 and a 16 ms
        /// frame, the position is 7990, and 7990 + 16 &gt; 8000, so the new cue plays now. The
        /// coroutine ends without playing if no BGM is working or that BGM stops.
        /// </summary>
        public IEnumerator SetNextBgmByTime(string cueSheetName, string cueName, int timeLength, bool continuous = false) {
            var NowBgm = workList.FirstOrDefault(s => IsBgm(s.cueSheet));
            while (true) {
                if (NowBgm == null) yield break;
                if (NowBgm.status != CriAtomSource.Status.Playing && NowBgm.status != CriAtomSource.Status.Prep) yield break;
                int currentTime = (int)NowBgm.time % timeLength;
                Debug.Log("currentTime ".WithColor("lime") + currentTime + " " + timeLength);
                if (currentTime + (int)(Time.deltaTime * 1000) > timeLength) {
                    break;
                }
                yield return null;
            }
            Play(cueSheetName, cueName, continuous);
        }

        /// <summary>
        /// 次BGM設定
        /// </summary>
        public void SetNextBgm(string cueSheetName, string cueName, bool continuous = false) {
            // Queues a Play for the next sequencer event. While one is pending, later calls are
            // ignored, because only a null eventCallback is replaced.
            if (eventCallback == null) {
                eventCallback = () => {
                    Play(cueSheetName, cueName, continuous);
                };
            }
        }

        /// <summary>
        /// シートの名前でBGMか判別する。
        /// bgm(小文字)という文字列が含まれているかで判別する。
        /// </summary>
        public bool IsBgm(string cueSheetName) {
            // The match is case-sensitive, so a sheet named with "BGM" in capitals is not treated
            // as BGM.
            return cueSheetName.Contains("bgm");
        }

        public bool IsVoice(string cueSheetName) {
            // Any sheet name that contains "cv" anywhere counts as voice.
            return cueSheetName.Contains("cv");
        }

        public void Stop(SoundPlayData data) {
            Stop(data.cueSheetName ,data.cueName);
        }

        /// <summary>
        /// 再生中のものをとめる
        /// </summary>
        public void Stop(string cueSheetName, string cueName) {
            // Stops every working source with exactly this sheet and cue, saving BGM times, then
            // rebuilds workList without them. The lazy query is read twice, and both reads see the
            // same matches because Stop(CriAtomSource) does not change workList.
            var list = workList.Where(item => string.Equals(item.cueSheet, cueSheetName) && string.Equals(item.cueName, cueName));
            foreach (var criAtomSource in list) {
                Stop(criAtomSource);
            }
            workList = workList.Except(list).ToList();
        }

        /// <summary>
        /// Ignores null. For a BGM it records the current time under the cue name before stopping,
        /// so a later continuous Play can resume from it.
        /// </summary>
        void Stop(CriAtomSource criAtomSource) {
            if (!ReferenceEquals(criAtomSource, null)) {
                if (IsBgm(criAtomSource.cueSheet) == true) {
                    bgmPlayTimeList[criAtomSource.cueName] = (int)criAtomSource.time;
                }
                criAtomSource.Stop();
            }
        }

        public void StopAll() {
            // Stops and clears only what is in workList.
            foreach (var criAtomSource in workList) {
                Stop(criAtomSource);
            }
            workList.Clear();
        }

        public void StopBgmAll() {
            // Saves each working BGM's time and stops it, then keeps only the non-BGM entries in
            // workList.
            workList.Where(s => IsBgm(s.cueSheet)).ForEach(s => {
                bgmPlayTimeList[s.cueName] = (int)s.time;
                s.Stop();
            });
            workList = workList.Where(s => !IsBgm(s.cueSheet)).ToList();
        }

        public void StopVoiceAll() {
            // Works on every CriAtomSource on this object, not only workList, and treats a source
            // as voice when its sheet name starts with cvFilePrefix.
            var sources = GetComponents<CriAtomSource>();
            sources.Where(w => w.cueSheet.StartsWith(cvFilePrefix)).ForEach(w => {
                w.Stop();
                workList.Remove(w);
            });
        }

        public int PlayingBgmTime {
            get {
                // Returns the time of the first working BGM truncated to int, or 0 when no BGM is
                // working.
                var source = workList.Where(s => IsBgm(s.cueSheet)).FirstOrDefault();
                if (source != null) {
                    return (int)source.time;
                } 
                return 0;
            }
        }

        #endregion
        #region セットアップ
        /// <summary>
        /// 使うCueSheetを立ち上げます。
        /// </summary>
        public void LoadCueSheet(string cueSheet, bool isStreamingFiles = true, bool isStreamingAssets = false) {
            // Returns early when the scene CriAtom already lists a sheet with this name. The AWB
            // path uses the local resource base when isStreamingFiles is true, the streaming base
            // when only isStreamingAssets is true, and is null when both are false. With both
            // true, the ACB comes from the streaming base and the AWB from the local base.
            var cueSheetExists = criAtom.cueSheets.Any(sheet => sheet.name == cueSheet);
            if (cueSheetExists) {
                return; // 読み込み済み
            }

            string acbFilePath = GetCueSheetAcbFilePath(cueSheet, isStreamingAssets);
            string awbFilePath = null;
            if (isStreamingFiles) {
                awbFilePath = GetCueSheetAwbFilePath(cueSheet);
            } else if (isStreamingAssets) {
                awbFilePath = GetCueSheetAwbFilePath(cueSheet, true);
            }

            CriAtom.AddCueSheet(cueSheet, acbFilePath, awbFilePath);
        }
        #endregion

        #region 検証

        public bool IsExist(SoundPlayData data) {
            return IsExist(data.cueSheetName, data.cueName);
        }

        public bool IsExist(string cueSheetName, string cueName) {
            // Returns false when the sheet has not been added or its ACB is not loaded. Otherwise
            // it asks the ACB whether the cue name is defined.
            var cueSheet = CriAtom.GetCueSheet(cueSheetName);
            if (cueSheet == null || cueSheet.acb == null) return false;
            CriAtomEx.CueInfo cueInfo;
            return cueSheet.acb.GetCueInfo(cueName, out cueInfo);
        }

        #endregion

        #region ボリューム変更

        public void SetVolume(SoundType type, float v) {
            // Clamps the value, so 1.4 becomes 1 and -0.2 becomes 0, then applies it to every
            // category that the type maps to.
            v = Mathf.Clamp(v, minimunVolume, maximumVolume);
            SoundTypeExtention.GetCategories(type).ForEach(c => CriAtom.SetCategoryVolume(c, v));
        }

        #endregion

        /// <summary>
        /// Pauses or resumes every source in workList and blocks new Play calls while paused.
        /// Sources outside workList are left alone.
        /// </summary>
        void OnApplicationPause(bool pauseStatus) {
            if (pauseStatus) {
                isApplicationPause = true;
                workList.ForEach(x => x.Pause(true));
            } else {
                isApplicationPause = false;
                workList.ForEach(x => x.Pause(false));
            }
        }

        #region ダウンロード確認

        /// <summary>
        /// 使うCueSheetのファイルを取得します。
        /// </summary>
        public bool IsAcbFileExist(string cueSheet, bool isStreamingAssets = false) {
            // Checks the same ACB path that LoadCueSheet builds for this flag.
            string acbFilePath = GetCueSheetAcbFilePath(cueSheet, isStreamingAssets);
            return System.IO.File.Exists(acbFilePath);
        }

        /// <summary>
        /// 使うCueSheetのファイルを取得します。
        /// </summary>
        public bool IsAwbFileExist(string cueSheet, bool isStreamingAssets = false) {
            // With isStreamingAssets true, this uses streamingAssetsPath, which points at
            // persistent data after Init.
            string awbFilePath = GetCueSheetAwbFilePath(cueSheet, isStreamingAssets);
            return System.IO.File.Exists(awbFilePath);
        }

        #endregion

        #region Path

        public static string GetCueSheetAcbFilePath(string cueSheet, bool isStreamingAssets = false) {
            // Builds base/cri/sheet.acb. LocalPathBase is joined with no slash added, while
            // streamingAssetsPath gets one.
            return isStreamingAssets ? $"{streamingAssetsPath}/cri/{cueSheet}.acb" : $"{ResourceFileManager.Instance.LocalPathBase}cri/{cueSheet}.acb";
        }

        public static string GetCueSheetAwbFilePath(string cueSheet, bool isStreamingAssets = false) {
            // Same rule as the ACB path, with the .awb extension.
            return isStreamingAssets ? $"{streamingAssetsPath}/cri/{cueSheet}.awb" : $"{ResourceFileManager.Instance.LocalPathBase}cri/{cueSheet}.awb";
        }

        #endregion
    }
}
