/*
 * Creates and drives the navigator talk display. Each Initialize overload instantiates a
 * NavigatorTalkParts prefab from Resources and hands it talk data, and the remaining methods
 * forward loading-finish, resume and end-wait calls to that instance. The list overload takes
 * NavigatorTalkData entries built by the caller, while the other two read talk and story master
 * data and load the second prefab. When master data is missing or has no story lines,
 * navigatorTalkParts is set to null and nothing is created, so later calls depend on an Initialize
 * that succeeded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Alice.Model.NavigatorTalk;
using Alice.View.Common;
using UnityEngine;
using NavigatorTalkMstModelRepository = Alice.Model.NavigatorTalk.NavigatorTalkMstModelRepository;
using NavigatorTalkStoryMstModelRepository = Alice.Model.NavigatorTalk.NavigatorTalkStoryMstModelRepository;

namespace Alice.Controller.Common
{
    /// <summary>
    /// Settings for one talk line. talkMotion defaults to Talk and bgm to an empty string; the
    /// other fields take their type defaults.
    /// </summary>
    public class NavigatorTalkData
    {
        public NavigatorType navigatorType;
        public int talkIndex;
        public TalkEvent talkEvent;
        public bool isPause;
        public string cueName;
        public TalkMotion talkMotion = TalkMotion.Talk;
        public float sTime;
        public string bgm = string.Empty;
        public bool isClear;
    }

    public class NavigatorTalkControllerExtension : MonoBehaviour
    {
        private NavigatorTalkParts navigatorTalkParts;

        public void Initialize(List<NavigatorTalkData> navigatorTalkDataList, bool isSpecialAppear = false)
        {
            // Uses the first prefab and passes the list and isSpecialAppear straight through, with
            // no master lookup.
            var prefabNavigatorTalkParts = Resources.Load<GameObject>("Prefab/Alice/Common/NavigatorTalkParts");
            var gameObject = UnityEngine.Object.Instantiate(prefabNavigatorTalkParts);
            navigatorTalkParts = gameObject.GetComponent<NavigatorTalkParts>();
            navigatorTalkParts.Initialize(navigatorTalkDataList, isSpecialAppear);
        }

        public void Initialize(NavigatorTalkType talkType, int condValue, string bgmQsheet = "", string bgmQName = "")
        {
            NavigatorTalkMstModel navigatorTalkMstModel;
            // Quest-clear talks are looked up by the quest stage master id held in condValue;
            // every other type is looked up by talk type and condValue together.
            if (talkType == NavigatorTalkType.MainQuestClear || talkType == NavigatorTalkType.EventQuestClear)
            {
                navigatorTalkMstModel = Aries.Common.AriesSingleton<NavigatorTalkMstModelRepository>.Instance.GetNavigatorTalkMstModelListByquestStageMstId(condValue);
            }
            else
            {
                navigatorTalkMstModel = Aries.Common.AriesSingleton<NavigatorTalkMstModelRepository>.Instance.GetNavigatorTalkMstModelListByTypeAndValue(talkType, condValue);
            }

            // Null is stored on failure, so an earlier instance is no longer referenced and
            // WaitEndNavigatorTalk finishes at once.
            if (navigatorTalkMstModel == null)
            {
                navigatorTalkParts = null;
                return;
            }

            var navigatorTalkStoryMstModelList = Aries.Common.AriesSingleton<NavigatorTalkStoryMstModelRepository>.Instance.GetNavigatorTalkStoryMstModelListByNavigatorTalkMstId(navigatorTalkMstModel.NavigatorTalkMstId);
            if (navigatorTalkStoryMstModelList.Count == 0)
            {
                navigatorTalkParts = null;
                return;
            }

            var prefabNavigatorTalkParts = Resources.Load<GameObject>("Prefab/Alice/Common/NavigatorTalkParts2");
            var gameObject = UnityEngine.Object.Instantiate(prefabNavigatorTalkParts);
            navigatorTalkParts = gameObject.GetComponent<NavigatorTalkParts>();
            // The bgm cue sheet and cue name are empty strings when the caller gives none.
            navigatorTalkParts.Initialize(navigatorTalkMstModel, navigatorTalkStoryMstModelList, bgmQsheet, bgmQName);
        }

        public void Initialize()
        {
            // The loading talk needs three master entries, for values 1, 2 and 3, and each must
            // have at least one story line; if any is missing, nothing is created.
            var loadNavigatorTalkMstModel = Aries.Common.AriesSingleton<NavigatorTalkMstModelRepository>.Instance.GetNavigatorTalkMstModelListByTypeAndValue(NavigatorTalkType.Loading, 1);
            var loadNavigatorTalkMstModel2 = Aries.Common.AriesSingleton<NavigatorTalkMstModelRepository>.Instance.GetNavigatorTalkMstModelListByTypeAndValue(NavigatorTalkType.Loading, 2);
            var loadNavigatorTalkMstModel3 = Aries.Common.AriesSingleton<NavigatorTalkMstModelRepository>.Instance.GetNavigatorTalkMstModelListByTypeAndValue(NavigatorTalkType.Loading, 3);
            if (loadNavigatorTalkMstModel == null || loadNavigatorTalkMstModel2 == null || loadNavigatorTalkMstModel3 == null)
            {
                navigatorTalkParts = null;
                return;
            }

            var loadNavigatorTalkStoryMstModelList = new List<NavigatorTalkStoryMstModel>();
            var loadNavigatorTalkStoryMstModelList2 = new List<NavigatorTalkStoryMstModel>();
            var loadNavigatorTalkStoryMstModelList3 = new List<NavigatorTalkStoryMstModel>();

            if (loadNavigatorTalkMstModel != null)
            {
                loadNavigatorTalkStoryMstModelList = Aries.Common.AriesSingleton<NavigatorTalkStoryMstModelRepository>.Instance.GetNavigatorTalkStoryMstModelListByNavigatorTalkMstId(loadNavigatorTalkMstModel.NavigatorTalkMstId);
            }

            if (loadNavigatorTalkMstModel2 != null)
            {
                loadNavigatorTalkStoryMstModelList2 = Aries.Common.AriesSingleton<NavigatorTalkStoryMstModelRepository>.Instance.GetNavigatorTalkStoryMstModelListByNavigatorTalkMstId(loadNavigatorTalkMstModel2.NavigatorTalkMstId);
            }

            if (loadNavigatorTalkMstModel3 != null)
            {
                loadNavigatorTalkStoryMstModelList3 = Aries.Common.AriesSingleton<NavigatorTalkStoryMstModelRepository>.Instance.GetNavigatorTalkStoryMstModelListByNavigatorTalkMstId(loadNavigatorTalkMstModel3.NavigatorTalkMstId);
            }

            if (loadNavigatorTalkStoryMstModelList.Count == 0 || loadNavigatorTalkStoryMstModelList2.Count == 0 || loadNavigatorTalkStoryMstModelList3.Count == 0)
            {
                navigatorTalkParts = null;
                return;
            }

            var prefabNavigatorTalkParts = Resources.Load<GameObject>("Prefab/Alice/Common/NavigatorTalkParts2");
            var gameObject = UnityEngine.Object.Instantiate(prefabNavigatorTalkParts);
            navigatorTalkParts = gameObject.GetComponent<NavigatorTalkParts>();
            // All three masters and their story lists go to one parts instance in the order 1, 2,
            // 3.
            navigatorTalkParts.Initialize(loadNavigatorTalkMstModel, loadNavigatorTalkMstModel2, loadNavigatorTalkMstModel3, loadNavigatorTalkStoryMstModelList, loadNavigatorTalkStoryMstModelList2, loadNavigatorTalkStoryMstModelList3);
        }

        public void FinishLoading()
        {
            // Forwards to the instance made by Initialize, so Initialize must have created one
            // first; ResumeTalk below has the same need.
            navigatorTalkParts.FinishLoading();
        }

        /// <summary>
        /// ナビゲーターの会話を再開する
        /// </summary>
        public void ResumeTalk()
        {
            navigatorTalkParts.Resume();
        }

        /// <summary>
        /// ナビゲーターの会話とひぎんアンキさんの会話退場が終了したあとCallbackを返す
        /// </summary>
        public IEnumerator WaitEndNavigatorTalk(Action callback)
        {
            // A null navigatorTalkParts counts as finished, so the callback also runs when
            // Initialize created nothing. Otherwise it waits until isGisinnAnnkiTalk is false.
            yield return new WaitUntil(() => navigatorTalkParts == null || !navigatorTalkParts.isGisinnAnnkiTalk);
            callback();
        }
    }
}
