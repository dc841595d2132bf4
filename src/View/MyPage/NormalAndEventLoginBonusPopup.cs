/*
 * Multi-bonus login popup: it builds one description entry per active bonus and a row of stamp
 * parts from the last bonus's rewards, then marks earlier stamps as collected. The callback given
 * to BaseShow, once invoked, passes the stamp animators to the event handler, triggers today's
 * stamp and plays the login bonus sound. Stamp parts receive their reward icons one per frame in a
 * coroutine started at the end of Show. The last element of the data and reward sequences is the
 * bonus whose stamps are shown.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Alice.Config;
using Alice.Controller.Common;
using Alice.EventHandler.MyPage;
using Alice.Manager.Common;
using Alice.Model.MyPage;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RenvaNix.Config;
using RenvaNix.Core.Common;
using RenvaNix.Core.Extension;
using RenvaNix.Manager.Sound;
using Aries.Common;

namespace Alice.View.MyPage
{
    public class NormalAndEventLoginBonusPopup : BaseLoginBonusPopup
    {
        [SerializeField]
        private Text normalAndEventTotalCountText;
        [SerializeField]
        private Image normalAndEventAssetBackgroundImage;
        [SerializeField]
        private GameObject descriptionPartsPrefab;
        [SerializeField]
        private GameObject rewardPartsPrefab;
        [SerializeField]
        private RectTransform normalAndEventContentRectTrans;
        [SerializeField]
        private RectTransform normalAndEventRewardListRectTrans;
        [SerializeField]
        private Animator popupAnimationParts;

        [SerializeField]
        private List<DescriptionPartsView> descriptionPartsList = new List<DescriptionPartsView>();

        private List<StampPartsView> rewardPartsList = new List<StampPartsView>();

        private ICommonSeConfig commonSeSoundConfig;

        /// <summary>
        /// One animator per stamp part, in creation order, rebuilt on every read.
        /// </summary>
        public override Animator[] StampAnimators
        {
            get
            {
                return rewardPartsList
                    .Select(x => x.stampAnimators)
                    .ToArray();
            }
        }

        #region Show
        public override void Show<T>(Transform container, T data, Action action)
        {
            #region Base
            // StampAnimators is read inside this lambda only when it runs, so it sees the stamp
            // parts created further down in Show.
            BaseShow(container, data, () =>
            {
                ExecuteEvents.Execute<ILoginBonusEventHandler>(BaseController.Instance.gameObject, null, (controller, eventData) =>
                {
                    controller.OnChangeAnimation(popupAnimationParts, StampAnimators);
                });
                
                // DayCount is 1-based: with DayCount 3, the animator at index 2 receives
                // NowTrigger.
                StampAnimators[currentLoginBonusDataItr.LastOrDefault().DayCount - 1].SetTrigger(NowTrigger);
                
                commonSeSoundConfig = DefaultContainer.Resolve<ICommonSeConfig>();
                SoundManager.Instance.Play(commonSeSoundConfig.SeLoginBonus, false);
            });
            #endregion
            
            #region DescriptionPart
            normalAndEventTotalCountText.text = "累計登入第　" + currentLoginBonusDataItr.LastOrDefault().DayTotalCount.ToString() + "日";
            
            // Parts are created for every master entry except the first, so the list has one entry
            // per bonus only when the serialized list already holds one.
            currentLoginBonusMstItr.Skip(1).ForEach(x =>
            {
                //説明部分
                var instance = Instantiate(descriptionPartsPrefab);
                instance.transform.SetParent(normalAndEventContentRectTrans, false);
                descriptionPartsList.Add(instance.GetComponent<DescriptionPartsView>());
            });

            descriptionPartsList.For((elem, index) =>
            {
                // The data, master and reward sequences are read at the same index, so they must
                // be aligned per bonus.
                var todayLoginBonusData = currentLoginBonusDataItr.ElementAt(index);
                var dayCountMst = currentLoginBonusMstItr.ElementAt(index);
                var loginBonusRewardMstItr = currentLoginBonusRewardMstSquareItr.ElementAt(index);

                var todayRewardMst =
                    loginBonusRewardMstItr.FirstOrDefault(x => x.DayCount == todayLoginBonusData.DayCount);

                var reward = string.Empty;
                // Type 0 marks an empty slot and is skipped; each filled slot adds a line, and the
                // trailing newline is cut, so two rewards give "A\nB".
                for (var i = 0; i < RewardNum; i++)
                {
                    var type = TodayRewardType(todayRewardMst, i);
                    if (type == 0)
                    {
                        continue;
                    }

                    reward += TodayRewardText(todayRewardMst, type, i) + "\n";
                }

                if (reward != string.Empty)
                {
                    reward = reward.Substring(0, reward.Length - 1);
                }
                // The period shows start and end dates with the month unpadded and the day as two
                // digits.
                var span = "【 " + dayCountMst.StartTime.ToString("yyyy/M/dd") + "　〜　" +
                           dayCountMst.EndTime.ToString("yyyy/M/dd") + " 】";
                elem.Init(dayCountMst.Title, reward, span);
            });
            #endregion
            
            #region RewardPart
            var lastLoginBonusRewardMstItr = currentLoginBonusRewardMstSquareItr.LastOrDefault();
            // Creates one stamp part per reward row of the last bonus.
            lastLoginBonusRewardMstItr.For((elem, index) =>
            {
                //報酬部分
                var rewardParts = Instantiate(rewardPartsPrefab);
                rewardParts.transform.SetParent(normalAndEventRewardListRectTrans, false);
                rewardPartsList.Add(rewardParts.GetComponent<StampPartsView>());
            });
            #endregion

            // Called only after the stamp parts exist, so the chained callback can reach their
            // animators.
            base.Show(container, data, action);

            // Stamps before today get AlreadyTrigger: with DayCount 3, the first two.
            StampAnimators.Take(currentLoginBonusDataItr.LastOrDefault().DayCount - 1).ForEach((x) =>
            {
                x.SetTrigger(AlreadyTrigger);
            });

            if (assetSprite != null)
            {
                normalAndEventAssetBackgroundImage.sprite = assetSprite;
                normalAndEventAssetBackgroundImage.enabled = true;
            }

            // Runs after Show returns and spreads the sprite setup over frames.
            StartCoroutine(SetSprites());
        }

        private IEnumerator SetSprites()
        {
            var lastLoginBonusRewardMstItr = currentLoginBonusRewardMstSquareItr.LastOrDefault();
            foreach (var bonusReward in lastLoginBonusRewardMstItr)
            {
                // Indexes by DayCount - 1, so each row's DayCount must lie between 1 and the
                // number of stamp parts; only the first reward slot appears on a stamp.
                rewardPartsList[bonusReward.DayCount - 1].Init((ObjectType)bonusReward.ObjectType1, bonusReward.ObjectId1, TodayRewardNum(bonusReward, 0));
                rewardPartsList[bonusReward.DayCount - 1].Instantiate();
                // Waits one frame before setting up the next stamp.
                yield return null;
            }
        }
        #endregion
    }
}
