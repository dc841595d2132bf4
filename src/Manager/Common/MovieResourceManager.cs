/*
 * Decides whether a master-data movie should play for a given type and value and, if so, downloads
 * its resource file and then switches to the tutorial movie scene. CheckPlayMovie picks the first
 * matching record that passes IsCanPlay, which needs both a server-time window check and a
 * condition check. Condition state and per-quest-area download flags are stored in PlayerPrefs
 * under string keys built from the record's fields or the area id.
 */
using Alice.Config;
using Alice.Controller.Common;
using Alice.Controller.Tutorial;
using Alice.Model.Mst;
using Aries.Common;
using Aries.Http.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using RenvaNix.Core.Common;

namespace Alice.Manager.Common
{
	public class MovieResourceManager : SingletonMonoBehaviour<MovieResourceManager>
	{
		/// <summary>
		/// Returns true as soon as one record has been started, so later matches are not tried and
		/// at most one movie starts per call. Both this coroutine and the download it starts run on
		/// this manager's component. Returns false when no record has this type and value, or when
		/// none of them passes IsCanPlay.
		/// </summary>
		public bool CheckPlayMovie(MovieResourceType type, int value, Action onFinishMovie = null)
		{
			List<MovieResourceMstModel> list = new List<MovieResourceMstModel>();
			
			List<MovieResourceMstModel> source = AriesSingleton<MovieResourceMstModelRepository>.Instance.GetAll();

			list = (from model in source
			where model.Type == (int)type && model.Value == value
			select model).ToList();
			foreach (MovieResourceMstModel current in list)
			{
				if (this.IsCanPlay(current))
				{
					base.StartCoroutine(this.PlayMovie(current, onFinishMovie));
					return true;
				}
			}
			return false;
		}

		private IEnumerator PlayMovie(MovieResourceMstModel targetMovieResourceMstModel, Action onFinishMovie)
		{
			bool isFinishResourceFile = false;
			// The download reports completion only through this callback, so the flag is what
			// holds back the scene change until the file request says it is done.
			base.StartCoroutine(SingletonMonoBehaviour<ResourceFileDownloadManager>.Instance.DownloadMovieResourceFileByResourceName(targetMovieResourceMstModel.ResourceName, delegate()
			{
				isFinishResourceFile = true;
			}));
			yield return new WaitUntil(() => isFinishResourceFile);
			// onFinishMovie is handed on to the movie scene and is not invoked here.
			TutorialMovieController.InitialData movieControllerInitialData = new TutorialMovieController.InitialData(MoviePattern.none, 0);
			movieControllerInitialData.movieResourceMstModel = targetMovieResourceMstModel;
			movieControllerInitialData.onFinishMovie = onFinishMovie;
			BaseController.Instance.OnTransitionSceneStart<TutorialMovieController>(AppDefine.SceneType.TutorialMovie.ToString(), movieControllerInitialData, null, 0.3f);
			yield break;
		}

		/// <summary>
		/// A null record, a server time outside its window, or a failed condition each make the
		/// record unplayable.
		/// </summary>
		public bool IsCanPlay(MovieResourceMstModel model)
		{
			if (model == null)
			{
				Debug.Log("modelがnullのため再生できない");
				return false;
			}
			if (!this.CheckPeriod(model.StartTime, model.EndTime))
			{
				return false;
			}
			if (!this.CheckCondition(model.Condition, model.Type, model.Value, model.ResourceName))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// DateTime.MinValue marks an unset bound, and both bounds are inclusive. For example, with
		/// only endTime set to 18:00, a server time of exactly 18:00 still plays.
		/// </summary>
		private bool CheckPeriod(DateTime startTime, DateTime endTime)
		{
			DateTime now = ServerTime.Now;
			if (!this.IsValidDate(startTime) && !this.IsValidDate(endTime))
			{
				Debug.Log("期間未設定のため、スルー（再生できる）");
				return true;
			}
			if (this.IsValidDate(startTime) && this.IsValidDate(endTime))
			{
				Debug.Log("期間のstartとend両方設定されていて期間内のため、再生できる");
				return startTime <= now && now <= endTime;
			}
			if (this.IsValidDate(startTime) && !this.IsValidDate(endTime))
			{
				Debug.Log("start期間だけ設定されていて、期間内のため再生できる");
				return now >= startTime;
			}
			if (!this.IsValidDate(startTime) && this.IsValidDate(endTime))
			{
				Debug.Log("end期間だけ設定されていて、期間内のため再生できる");
				return now <= endTime;
			}
			Debug.Log("期間外のため、再生できない");
			return false;
		}

		private bool IsValidDate(DateTime targetDateTime)
		{
			return !targetDateTime.Equals(DateTime.MinValue);
		}

		private bool CheckCondition(int condition, int type, int value, string resourceName)
		{
			// For type 2, value 5 and resource name "op", the key is
			// "MovieResourceCheckConditionType2Value5ResourceNameop". Condition 1 blocks play only
			// once this key holds 1, and any condition other than 0 or 1 always blocks play.
			string targetKey = "MovieResourceCheckConditionType" + type + "Value" + value + "ResourceName" + resourceName;
			Debug.Log(targetKey);
			switch (condition)
			{
			case 0:
				Debug.Log("条件なしのため、再生できる");
				return true;
			case 1:
				if (PlayerPrefs.GetInt(targetKey, 0) == 1)
				{
					Debug.Log("再生済みのため、再生できない");
					return false;
				}
				Debug.Log("未再生のため、再生できる");
				return true;
			}
			Debug.Log("defaultでは、再生できない");
			return false;
		}

		/// <summary>
		/// Any stored value other than 0 counts as downloaded, and an id that was never flagged
		/// reads the default of 0.
		/// </summary>
		public bool IsDownloaded(int questAreaMstId)
		{
			string targetKey = "MovieResourceDownloadQuestAreaMstId" + questAreaMstId;
			if (PlayerPrefs.GetInt(targetKey, 0) == 0)
			{
				Debug.Log("ダウンロードしていない");
				return false;
			}
			Debug.Log("ダウンロード済み");
			return true;
		}

		public void SetDownloadFlug(int questAreaMstId)
		{
			string targetKey = "MovieResourceDownloadQuestAreaMstId" + questAreaMstId;
			Debug.Log("ダウンロード済みにする");
			PlayerPrefs.SetInt(targetKey, 1);
		}
	}
}
