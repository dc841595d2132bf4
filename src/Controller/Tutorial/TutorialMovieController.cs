/*
 * Plays movies through a CRI Mana UI player in one of two modes, chosen by the type of data given
 * to Initialize. With InitialData it plays one pattern or master-data movie, and Update polls for
 * the end, then picks the next scene or callback. Two-part patterns reload this same scene with an
 * incremented playCount to play their second file. With InitialMovieListData, one coroutine
 * downloads the files one at a time while another plays them in order. The two coroutines
 * coordinate through downloadStatusDic, and the player waits on each entry's flag before starting
 * that file.
 */
using System.Collections;
using UnityEngine;
using static Alice.Config.AppDefine;
using System;
using Aries.Common;
using Alice.Config;
using System.Collections.Generic;
using Alice.Data;
using Alice.Manager.Bgm;
using Alice.Controller.Common;
using Alice.Model;
using Alice.EventHandler.Common;
using Alice.Model.Mst;
using Alice.Manager.Common;
using Alice.ControllerExtension.Tutorial;

using Random = UnityEngine.Random;

using RenvaNix.Core.Common;

using RenvaNix.Manager.Sound;
using RenvaNix.Manager.ResourceFile;

using Alice.Manager.Voice;
using Alice.Util;

using Alice.View.Common;
using Alice.View.Common.SystemCanvas;
using Alice.View.Tips;

namespace Alice.Controller.Tutorial
{
    /// <summary>
    /// チュートリアルムービーのController
    /// </summary>
    public class TutorialMovieController : BaseController
    {
        /// <summary>ムービーイメージ</summary>
        [SerializeField]
        private CriManaMovieControllerForUI tutorialMovieImage;

        /// <summary>スキップボタン</summary>
        [SerializeField]
        private GameObject skipButton;

        /// <summary>ムービー終了時処理が実行されていれば true</summary>
        private bool isStartUnload = false;

        /// <summary>ムービー開始時間</summary>
        private DateTime startTime;

        /// <summary>
        /// Copied from InitialData in Initialize. A non-null initialData also turns on the
        /// end-of-movie polling in Update.
        /// </summary>
        private MoviePattern moviePattern;
        private InitialData initialData;

        /// <summary>
        /// Non-null only when Initialize received list data; Start then takes the download-and-play
        /// path.
        /// </summary>
        private InitialMovieListData initialMovieListData;

        /// <summary>
        /// Counts parts of a two-part pattern already started. PlayMovieByInitialData picks the
        /// file for the current value and then increments it. For example, pattern1 starts at 0 and
        /// plays TutorialMovie1 (count becomes 1), the scene reloads with 1 and plays TutorialOP
        /// (count becomes 2), and then character selection opens.
        /// </summary>
        private int playCount;

        //GvGTutorial用への引数
        private object initialDataObj;

        /// <summary>
        /// The constructor sets only the pattern and count. Callers assign the remaining fields
        /// afterwards. With MoviePattern.none, movieResourceMstModel must be set, because the file
        /// path and the end handling both read it.
        /// </summary>
        public class InitialData : BaseInitialData
        {
            public MoviePattern moviePattern;

            public int playCount;

            public object initialDataObj;
            public string movieFileName;
            public Alice.Model.Mst.MovieResourceMstModel movieResourceMstModel;

            /// <summary>
            /// Called at the end instead of the default transition for MoviePattern.none and the
            /// Quest* patterns that check it.
            /// </summary>
            public Action onFinishMovie;

            public InitialData(MoviePattern moviePattern = MoviePattern.none, int counter = 0)
            {
                this.moviePattern = moviePattern;
                this.playCount = counter;
            }
        }

        /// <summary>
        /// Names may be bare ("op01") or already contain "cri", and callback runs after the last
        /// movie in the list has finished.
        /// </summary>
        public class InitialMovieListData : BaseInitialData
        {
            public List<string> movieNameList;
            public Action callback;

            public InitialMovieListData(List<string> movieNameList, Action callback = null)
            {
                this.movieNameList = movieNameList;
                this.callback = callback;
            }
        }

        Alice.Model.Mst.MovieResourceMstModel movieResourceMstModel;

        /// <summary>
        /// The header, footer and touch particles are turned off while a movie plays.
        /// </summary>
        protected override bool IsViewHeader { get { return false; } }
        protected override bool IsViewFooter { get { return false; } }
        protected override bool IsShowTouchParticle { get { return false; } }

        protected override bool IsNeverSleep
        {
            get
            {
                return true;
            }
        }

        private Action onFinishMovie = null;

        /// <summary>
        /// Both casts are tried on the same object, and since the two data classes are separate, at
        /// most one field ends up non-null. Null or other data leaves both null, and Start then
        /// starts nothing.
        /// </summary>
        public override void Initialize(BaseInitialData data)
        {
            initialData = data as InitialData;
            if (initialData != null)
            {
                moviePattern = initialData.moviePattern;
                playCount = initialData.playCount;

                initialDataObj = initialData.initialDataObj;
                movieResourceMstModel = initialData.movieResourceMstModel;

                onFinishMovie = initialData.onFinishMovie;
            }
            initialMovieListData = data as InitialMovieListData;
        }

        /// <summary>
        /// Maps each movie path to whether its download has finished. Add throws if the same name
        /// appears twice in one list.
        /// </summary>
        private Dictionary<string, bool> downloadStatusDic = new Dictionary<string, bool>();

        private void Start()
        {
            if (initialData != null)
            {
                PlayMovieByInitialData();
            }

            if (initialMovieListData != null)
            {
                DownLoadAndPlayMovieList(initialMovieListData.movieNameList, initialMovieListData.callback);
            }
        }

        private void PlayMovieByInitialData()
        {
            // BGM/SE/Voice停止
            RenvaNix.Core.Common.SingletonMonoBehaviour<RenvaNix.Manager.Sound.SoundManager>.Instance.StopAll();

            //音量0ならセットしない（エラーで落ちる場合があるため
            var volumeConfigValue = Alice.Data.OptionSetting.VolumeConfigValue.GetVolumeConfigValue();
            // The player is muted only when BGM, SE and voice are all below 0.01; otherwise its
            // volume is left unchanged.
            if (volumeConfigValue.bgmVolume < 0.01f && volumeConfigValue.seVolume < 0.01f && volumeConfigValue.voiceVolume < 0.01f)
            {
                tutorialMovieImage.player.SetVolume(0f);
            }

            // startTime is read later by SentMovieEndLog to measure elapsed playback time.
            if (moviePattern != MoviePattern.none)
            {
                // 開始時刻
                startTime = DateTime.Now;

                switch (moviePattern)
                {
                    case MoviePattern.pattern1:

                        // Append mode adds the file to the player's queue; count 0 picks the first
                        // part and count 1 the second.
                        if (playCount == 0)
                        {
                            SetFileAppend("TutorialMovie1");
                        }
                        else if (playCount == 1)
                        {
                            SetFileAppend("TutorialOP");
                        }

                        playCount++;

                        break;

                    case MoviePattern.pattern2:

                        if (playCount == 0)
                        {
                            SetFileAppend("TutorialMovie2");
                        }
                        else if (playCount == 1)
                        {
                            SetFileAppend("TutorialMovie3");
                        }

                        playCount++;

                        break;

                    // Both GvG opening parts build their path from enum names: GvGTutorialOP1
                    // first, then GvGTutorialOP2.
                    case MoviePattern.GvGTutorialOP1:
                        if (playCount == 0)
                        {
                            tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/" + MoviePattern.GvGTutorialOP1.ToString() + ".usm", CriMana.Player.SetMode.Append);
                        }
                        else if (playCount == 1)
                        {
                            tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/" + MoviePattern.GvGTutorialOP2.ToString() + ".usm", CriMana.Player.SetMode.Append);
                        }

                        playCount++;

                        break;

                    case MoviePattern.GvGWinMovie:
                        // The skip button is hidden for this movie, and SetMode.New starts a fresh
                        // file instead of appending.
                        skipButton.SetActive(false);
                        tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/GvGWinMovie.usm", CriMana.Player.SetMode.New);
                        break;

                    default:
                        // Other patterns play a file named after the enum member, for example
                        // QuestHatredMovie becomes "cri/QuestHatredMovie.usm".
                        tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/" + moviePattern.ToString() + ".usm");
                        break;
                }
            }
            else
            {
                // Without a pattern, the file comes from the master model's ResourceName.
                tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/" + movieResourceMstModel.ResourceName + ".usm");
                if(movieResourceMstModel.Condition == 1)
                {
                    // The key joins Type, Value and ResourceName. For example, Type 2, Value 5 and
                    // ResourceName "abc" give
                    // "MovieResourceCheckConditionType2Value5ResourceNameabc".
                    string playPrefsKey = "MovieResourceCheckConditionType" + movieResourceMstModel.Type + "Value" + movieResourceMstModel.Value + "ResourceName" + movieResourceMstModel.ResourceName;
                    PlayerPrefs.SetInt(playPrefsKey, 1);
                }
            }

            tutorialMovieImage.Play();
        }

        private void DownLoadAndPlayMovieList(List<string> movieNameList, Action callback = null)
        {
            //フォルダの中身はcriにあるので必要な場合付与。
            for (int i = 0; i < movieNameList.Count; i++)
            {
                // A name with no "cri" anywhere is turned into a path; "op01" becomes
                // "cri/op01.usm". The caller's list is edited in place.
                if (movieNameList[i].IndexOf("cri") < 0)
                {
                    movieNameList[i] = "cri/" + movieNameList[i] + ".usm";
                }
                downloadStatusDic.Add(movieNameList[i], false);
            }

            // Download and playback run at the same time on separate queues built from the same
            // list, so both see the same order. They share only downloadStatusDic.
            StartCoroutine(DownLoadMovieFileList(ConvertListToQueue(movieNameList)));

            StartCoroutine(PlayMovieListByQueue(ConvertListToQueue(movieNameList), () =>
            {
                if (callback != null)
                {
                    callback();
                }
            }));
        }

        /// <summary>
        /// ムービーの事前ダウンロード処理
        /// </summary>
        private IEnumerator DownLoadMovieFileList(Queue<string> movieQueue)
        {
            // The loading gauge is shown before the first download starts.
            RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.ShowGauge(LoadingImageType.movie);

            while (movieQueue.Count > 0)
            {
                //ダウンロード。現状は直列処理でダウンロード
                var movieName = movieQueue.Dequeue();
                // Each download finishes before the next one starts. Its callback sets the flag
                // under the name it receives, which PlayMovieListByQueue polls under its own queue
                // entry.
                yield return StartCoroutine(ResourceFileDownloadManager.Instance.DownloadMovieResourceFileByResourceName(movieName, (_fileName) =>
                {
                    downloadStatusDic[_fileName] = true;
                }));

                yield return null;
            }
        }

        /// <summary>
        /// 事前にダウンロードしたムービーをQueueに基づいて再生
        /// </summary>
        private IEnumerator PlayMovieListByQueue(Queue<string> movieQueue, Action callback = null)
        {
            // Each entry is played only after its flag is true and the previous movie has ended.
            while (movieQueue.Count > 0)
            {
                //ダウンロードが終わっていなければ、ムービープレイヤーを表示してローディング画面を出す。
                var movieName = movieQueue.Dequeue();
                // The tips mask and gauge appear only when playback has caught up with an
                // unfinished download; they are hidden right after Play.
                if (!downloadStatusDic[movieName])
                {
                    RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Show(MaskType.Tips, TipsMstModel.TipsType.Quest);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.ShowGauge(LoadingImageType.movie);
                }

                bool isDownloadFinished = false;
                // Re-reads the flag once per frame until the download callback has set it.
                while (!isDownloadFinished)
                {
                    isDownloadFinished = downloadStatusDic[movieName];
                    yield return null;
                }

                yield return new WaitUntil(() => isDownloadFinished);

                if (isDownloadFinished)
                {
                    //ダウンロード処理が終わればムービー再生
                    tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + movieName);
                    tutorialMovieImage.Play();

                    RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.Hide(MaskType.Tips);
                    RenvaNix.Core.Common.SingletonMonoBehaviour<EventMaskCanvas>.Instance.HideGauge();

                    // Waits for the player to report PlayEnd or Stop before the next entry, so
                    // skipping one movie moves on to the next.
                    yield return new WaitUntil(() => isMovieEnd());
                }
            }

            // After the loop the queue is already empty, so this waits only for the last movie to
            // end before running the callback.
            yield return new WaitUntil(() => movieQueue.Count <= 0 && isMovieEnd());

            if (callback != null)
            {
                callback();
            }
        }

        /// <summary>
        /// ムービー再生が終了しているかどうか
        /// </summary>
        private bool isMovieEnd()
        {
            // Stop counts as ended, so a skip is handled the same way as a natural end.
            return tutorialMovieImage.player.status == CriMana.Player.Status.PlayEnd ||
                   tutorialMovieImage.player.status == CriMana.Player.Status.Stop;
        }

        /// <summary>
        /// Initialにデータが入っている場合の動画終了時処理
        /// </summary>
        private void WhenMovieFinishedByInitialData()
        {
            // 動画再生終了時に一度だけ処理が実行される
            if (!isStartUnload && isMovieEnd())
            {
                isStartUnload = true;

                // 毎回に停止させると重いので終了した時に停止
                tutorialMovieImage.gameObject.SetActive(false);

                BgmManager.PlayCommon();

                // ナビゲーションパートで指定されたムービーは遷移先が決まつていないので、専用の遷移処理を設定する
                if (moviePattern == MoviePattern.none)
                {
                    // The local file is deleted only when the manager reports it cannot be played
                    // again and the model's CanNotDeleteLocal is 0.
                    if (!MovieResourceManager.Instance.IsCanPlay(movieResourceMstModel)
                        && movieResourceMstModel.CanNotDeleteLocal == 0)
                    {
                        //Initialに入ってるやつを消す。
                        ResourceFileDownloadManager.Instance.DeleteResourceFileByName("cri/" + movieResourceMstModel.ResourceName + ".usm");
                    }

                    if (onFinishMovie != null)
                    {
                        onFinishMovie();
                    }
                    // Returning here skips the pattern routing below, which needs a pattern other
                    // than none.
                    return;
                }

                if (moviePattern == MoviePattern.pattern1)
                {
                    // Below 2 means only the first part has played, so the scene reloads with the
                    // current count to play part two. The new InitialData carries no callback or
                    // resource model.
                    if (playCount < 2)
                    {
                        var data = new InitialData(MoviePattern.pattern1, playCount);
                        base.OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), data);
                        SentMovieEndLog("TutorialMovie1");
                    }
                    else
                    {
                        playCount = 0;

                        // チュートリアル用キャラクター選択画面に遷移
                        OnTransitionSceneStart(AppDefine.SceneType.TutorialCharacterSelection.ToString(), true, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                        SentMovieEndLog("TutorialOP");
                    }
                }
                else if (moviePattern == MoviePattern.pattern2)
                {
                    if (playCount < 2)
                    {
                        var data = new InitialData(MoviePattern.pattern2, playCount);
                        base.OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), data);
                        SentMovieEndLog("TutorialMovie2");
                    }
                    else
                    {
                        playCount = 0;

                        // チュートリアルマイページ1に遷移
                        var initialData = new Controller.MyPage.MyPageController.InitialData()
                        {
                            myPageTutorialType = Controller.MyPage.MyPageController.MyPageTutorialType.Clean
                        };

                        base.OnTransitionSceneStart<Controller.MyPage.MyPageController>(AppDefine.SceneType.Mypage.ToString(), initialData, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                        SentMovieEndLog("TutorialMovie3");
                    }
                }
                else if (moviePattern == MoviePattern.GvGTutorialOP1)
                {
                    if (playCount < 2)
                    {
                        //1回再生したら再度プレイ
                        var tutorialData = new InitialData(MoviePattern.GvGTutorialOP1, playCount);

                        // The object is passed forward so the decision after the second part still
                        // sees it.
                        tutorialData.initialDataObj = initialDataObj;

                        base.OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), tutorialData);
                    }
                    else
                    {
                        playCount = 0;

                        // With an object, the mini tutorial is reported finished first, and the
                        // guild top opens only in that call's completion callback.
                        if (initialDataObj != null)
                        {
                            //チュートリアル終了日時を送信。
                            MiniTutorialControllerExtension.FinishMiniTutorialByType(Alice.Model.Tutorial.MiniTutorialType.GvgTutorial, () =>
                            {
                                //GvgTutorialに遷移するデータが入っている場合はギルド画面に遷移。（前段後段ともに）
                                base.OnTransitionSceneStart(AppDefine.SceneType.GuildTop.ToString(), true, () =>
                                {
                                    RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                                });
                            });
                        }
                        else
                        {
                            //GvGメインのチュートリアルムービーに遷移
                            base.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
                            {
                                RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                            });
                        }
                    }
                }
                else if (moviePattern == MoviePattern.GvGTutorialMovie1)
                {
                    // GvGTutorialMovie1 through GvGTutorialMovie4 all lead back to the
                    // GuildTutorialMovie scene.
                    base.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
                    {
                        RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else if (moviePattern == MoviePattern.GvGTutorialMovie2)
                {
                    base.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
                    {
                        RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else if (moviePattern == MoviePattern.GvGTutorialMovie3)
                {
                    base.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
                    {
                        RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else if (moviePattern == MoviePattern.GvGTutorialMovie4)
                {
                    base.OnTransitionSceneStart(AppDefine.SceneType.GuildTutorialMovie.ToString(), true, () =>
                    {
                        RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else if (moviePattern == MoviePattern.GvGWinMovie)
                {
                    // With no object, no transition is started from here. Otherwise the object is
                    // cast to the result screen's data type.
                    if (initialDataObj != null)
                    {
                        //GvG結果画面に遷移するデータが入っている場合は結果画面に遷移。
                        base.OnTransitionSceneStart<Controller.GvgOutBattle.GvgResultController>(AppDefine.SceneType.GvgResult.ToString(), (Controller.GvgOutBattle.GvgResultController.InitialData)initialDataObj, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                    }
                }
                else if (moviePattern == MoviePattern.QuestHatredMovie)
                {
                    base.OnTransitionSceneStart(AppDefine.SceneType.QuestAreaMenu.ToString(), true, () =>
                    {
                        RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                    });
                }
                else if (moviePattern == MoviePattern.QuestRealMovie)
                {
                    // A supplied callback replaces the default return to the quest area menu; the
                    // next two Quest patterns follow the same rule.
                    if (onFinishMovie != null)
                    {
                        onFinishMovie();
                    }
                    else
                    {
                        base.OnTransitionSceneStart(AppDefine.SceneType.QuestAreaMenu.ToString(), true, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                    }
                }
                else if (moviePattern == MoviePattern.QuestRealIntroductionMovie)
                {
                    if (onFinishMovie != null)
                    {
                        onFinishMovie();
                    }
                    else
                    {
                        base.OnTransitionSceneStart(AppDefine.SceneType.QuestAreaMenu.ToString(), true, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                    }
                }
                else if (moviePattern == MoviePattern.QuestResultReal0410Movie)
                {
                    if (onFinishMovie != null)
                    {
                        onFinishMovie();
                    }
                    else
                    {
                        base.OnTransitionSceneStart(AppDefine.SceneType.QuestAreaMenu.ToString(), true, () =>
                        {
                            RenvaNix.Core.Common.SingletonMonoBehaviour<SystemCanvas>.Instance.ExecuteFadeEffect();
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Polling runs only on the InitialData path; the list path ends through its coroutine
        /// callback.
        /// </summary>
        private void Update()
        {
            if (initialData != null)
            {
                WhenMovieFinishedByInitialData();
            }
        }

        /// <summary>
        /// ムービースキップ
        /// </summary>
        public void SkipMovie()
        {
            // Stopping sets the status to Stop, which isMovieEnd treats as ended, so the usual end
            // handling follows.
            tutorialMovieImage.player.Stop();
        }

        public override void OnTransitionSceneStart(string sceneName, bool isAdditive = true)
        {
            // Two-argument transitions from this controller build their sequence with 1.25f passed
            // to TransitionSequence and hand it to PreTransitionSequence.
            var sequence = TransitionSequence(sceneName, isAdditive, 1.25f);
            PreTransitionSequence(sceneName, sequence);
        }

        /// <summary>
        /// 同じムービープレイヤーでムービーを流す
        /// </summary>
        /// <param name="fileName"> ムービーファイル名 </param>
        private void SetFileAppend(string fileName)
        {
            // Append queues the file after whatever the player already holds. The name is wrapped
            // as "cri/<name>.usm" under the local base path.
            tutorialMovieImage.player.SetFile(null, ResourceFileManager.Instance.LocalPathBase + "cri/" + fileName + ".usm", CriMana.Player.SetMode.Append);
        }

        /// <summary>
        /// ムービー終了後イベント送信
        /// </summary>
        /// <param name="fileName"> ムービーファイル名 </param>
        private void SentMovieEndLog(string fileName)
        {
            // Elapsed seconds are measured from startTime, which is set when pattern playback
            // began.
            var endTime = System.DateTime.Now;
            var ts = endTime - startTime;
            var iTotalTime = ts.TotalSeconds;
        }

        //Listをキューに変換する処理。
        private Queue<string> ConvertListToQueue(List<string> movieNameList)
        {
            // The queue keeps list order. Each coroutine gets its own queue, so dequeuing in one
            // does not affect the other.
            var queue = new Queue<string>();
            foreach (var movieName in movieNameList)
            {
                queue.Enqueue(movieName);
            }
            return queue;
        }
    }
}
