/*
 * Shows one mission row on the quest result. Initialize writes the mission name into both the on
 * and off name texts and resets the stamp animator and flash, then one of the two view methods
 * enables the clear stamp animator and sets its flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.QuestOutBattle
{
    public class QuestResultMission : MonoBehaviour
    {
        /// <summary>
        /// ミッション報酬Onアイコン
        /// </summary>
        [Header("ミッション報酬")]
        [SerializeField]
        private GameObject questMissionOnIcon;

        /// <summary>
        /// ミッション報酬Offアイコン
        /// </summary>
        [SerializeField]
        private GameObject questMissionOffIcon;

        /// <summary>
        /// ミッション名称
        /// </summary>
        [SerializeField]
        private GameObject missionListNameValueOnText;

        [SerializeField]
        private GameObject missionListNameValueOffText;

        [SerializeField]
        private GameObject questMissionClearLabel;

        /// <summary>
        /// ミッションクリアスタンプアイコン
        /// </summary>
        [SerializeField]
        private Animator questResultMissionClearStamp01;

        /// <summary>
        /// フラッシュエフェクト
        /// </summary>
        [SerializeField]
        private GameObject eff_Flash01;

        /// <summary>
        /// ミッションリスト初期化
        /// </summary>
        /// <param name="missionListNameValueValueString"></param>
        public void Initialize(string missionListNameValueValueString)
        {
            // A null or empty name logs an error and returns before anything is reset, so the
            // stamp and flash keep their previous state.
            if (string.IsNullOrEmpty(missionListNameValueValueString))
            {
                Debug.LogError("値が存在しない", this);
                return;
            }

            // The stamp animator is disabled and the flash hidden so nothing plays until a view
            // method is called.
            questResultMissionClearStamp01.enabled = false;
            eff_Flash01.SetActive(false);
            missionListNameValueOnText.GetComponent<Text>().text = missionListNameValueValueString;
            missionListNameValueOffText.GetComponent<Text>().text = missionListNameValueValueString;
        }

        /// <summary>
        /// クリアかどうかでアイコンを表示
        /// </summary>
        /// <param name="isClear"></param>
        public void SetQuestResultMissionView(bool isClear)
        {
            // Enables the animator only when cleared; false disables it and sets isCleared to
            // false. This sets isCleared, while SetQuestResultMissionAnimationView sets a separate
            // isClear parameter.
            questResultMissionClearStamp01.enabled = isClear;
            questResultMissionClearStamp01.SetBool("isCleared", isClear);
            return;
        }

        /// <summary>
        /// クリアかどうかでアイコンを表示
        /// </summary>
        /// <param name="isAlreadyClear"></param>
        public void SetQuestResultMissionAnimationView(bool isAlreadyClear)
        {
            questResultMissionClearStamp01.enabled = isAlreadyClear;
            questResultMissionClearStamp01.SetBool("isClear", isAlreadyClear);
            return;
        }
    }
}
