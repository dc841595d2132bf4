/*
 * A popup listing the members the own member can swap party position with. Show reads isFront from
 * an InitialData payload; Start then picks the title by isFront, requests the changeable member
 * list, clears the content container and builds one info window per returned member, passing the
 * own member's current SP.
 */
using Alice.Data.GvgBattle;
using Alice.Manager.GvgBattle;
using Alice.Model.GvgBattle;
using Alice.Net.Http.GvgBattle;
using Alice.View.Common;

using Aries.Common;
using Aries.Http;

using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.GvgBattle
{
    /// <summary>
    /// 協力者戦パーティ交代用変更ポップアップ
    /// </summary>
    public class GvgBattlePartySequenceChangePopupView : PopupView
    {
        public class InitialData
        { public bool isFront; }

        /// <summary> ポップアップのTitle </summary>
        [SerializeField]
        private Text PopupTitle;

        [SerializeField]
        private GameObject memberInfoWindow;

        [SerializeField]
        private Transform memberInfoContent;

        [SerializeField]
        private GvgBattleUiManager uiManager;

        private bool isFront;

        private void Start()
        {
            this.StartCoroutine(this.GetChangeableMemberList());
        }

        /// <summary>
        /// data must be an InitialData; anything else makes the cast null and the next line throws.
        /// </summary>
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            var inData = (data as InitialData);
            this.isFront = inData.isFront;
            this.Show(container, action);
        }

        private IEnumerator GetChangeableMemberList()
        {
            // Relies on Show having set isFront before Start runs on the first active frame.
            if (this.isFront)
            {
                PopupTitle.text = "與後衛成員交換";
            }
            else
            {
                PopupTitle.text = "與前衛成員交換";
            }

            bool isGet = false;
            var memberList = new GvgBattleGetPartySequenceChangeMemberListRes();
            GvgBattleApi.GetPartySequenceChangeMemberList(
            (res) =>
            {
                // Only the success callback sets isGet; the error path goes to the error popup and
                // leaves this coroutine at the wait.
                isGet = true;
                memberList = res;
            },
            Controller.Common.BaseController.Instance.OnShowErrorPopup
            );
            yield return new WaitUntil(() => (isGet == true));

            if (memberList == null)
                yield break;

            // Clears rows left in the container before building the new list.
            foreach (Transform child in memberInfoContent)
            {
                Destroy(child.gameObject);
            }

            var myMemberModel = AriesSingleton<GvgBattleGuildMemberModelRepository>.Instance.FindOwn();
            foreach (var data in memberList.changeMember)
            {
                var menberInfo = Instantiate(this.memberInfoWindow, Vector3.zero, Quaternion.identity);
                
                // false keeps the prefab's local layout under the container instead of its world
                // position at the origin.
                menberInfo.transform.SetParent(this.memberInfoContent,false);

                menberInfo.GetComponent<GvgBattleMemberInfoWindowView>().Init(data, myMemberModel.GvgSp);
            }
        }
	}
}
