/*
 * Shows a guild search popup with four groups of paired on/off buttons: colosseum time, play
 * style, colosseum join rate and role. Show stores the incoming GuildConditionsSearchModel, and
 * Initialize caches its config models and applies each saved selection through the same
 * On...Button methods the buttons call. Each of those methods shows the on button only at the
 * selected index, hides pairs the config has no entry for, relabels the rest and stores the
 * selection in a public property. OnResetButton reapplies the model from Show, and
 * GvgTimeTypeArray turns the time selection into timetable indices.
 */
using System;
using System.Collections.Generic;
using Alice.Model.Config;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildConditionsSearchPopupParts : PopupView
    {
        [SerializeField]
        private GameObject[] gvgTimeTypeOnButtonList;
        [SerializeField]
        private GameObject[] gvgTimeTypeOffButtonList;

        [SerializeField]
        private GameObject[] styleTypeOnButtonList;
        [SerializeField]
        private GameObject[] styleTypeOffButtonList;

        [SerializeField]
        private GameObject[] gvgJoinTypeOnButtonList;
        [SerializeField]
        private GameObject[] gvgJoinTypeOffButtonList;

        [SerializeField]
        private GameObject[] actionTypeOnButtonList;
        [SerializeField]
        private GameObject[] actionTypeOffButtonList;

        [Header("コロシアム時間帯指定 > 注意文言")]
        [SerializeField]
        private GameObject gvgTimeErrorMessageOnText;
        [SerializeField]
        private GameObject gvgTimeErrorMessageOffText;

        [Header("プレイスタイル > 注意文言")]
        [SerializeField]
        private GameObject styleTypeErrorMessageOnText;
        [SerializeField]
        private GameObject styleTypeErrorMessageOffText;

        [Header("コロシアム参加率 > 注意文言")]
        [SerializeField]
        private GameObject gvgJoinTypeErrorMessageOnText;
        [SerializeField]
        private GameObject gvgJoinTypeErrorMessageOffText;

        [Header("役割 > 注意文言")]
        [SerializeField]
        private GameObject actionTypeErrorMessageOnText;
        [SerializeField]
        private GameObject actionTypeErrorMessageOffText;

        /// <summary>
        /// Kept from Show so OnResetButton can restore the original selections, not the ones
        /// changed since.
        /// </summary>
        private GuildConditionsSearchModel initialGuildConditionsSearchModel;
        /// <summary>
        /// Both config models are set only in Initialize and are read by every On...Button method,
        /// so those methods need Show to have run first.
        /// </summary>
        private GuildConfigModel guildConfigModel;
        private GvgConfigModel gvgConfigModel;

        public int GvgTimeType { get; private set; }
        /// <summary>
        /// Recomputed on each read from GvgTimeType; ConvertGvgTimeTypeToArray holds the mapping.
        /// </summary>
        public int[] GvgTimeTypeArray { get { return ConvertGvgTimeTypeToArray(GvgTimeType); } }

        public int StyleType { get; private set; }
        public int JoinType { get; private set; }
        public int ActionType { get; private set; }

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // data must be a GuildConditionsSearchModel; any other type becomes null and
            // Initialize then reads from it.
            initialGuildConditionsSearchModel = data as GuildConditionsSearchModel;
            Initialize(initialGuildConditionsSearchModel);

            base.Show(container, data, action);
        }

        private void Initialize(GuildConditionsSearchModel guildConditionsSearchModel)
        {
            var guildConditionsSearchDataModel = guildConditionsSearchModel.GuildConditionsSearchDataModel;
            guildConfigModel = guildConditionsSearchModel.GuildConfigModel;
            gvgConfigModel = guildConditionsSearchModel.GvgConfigModel;

            OnSetGvgTimeTypeOnButton(guildConditionsSearchDataModel.GvgTimeType);
            OnSetStyleTypeOnButton(guildConditionsSearchDataModel.StyleType);
            OnSetGvgJoinTypeOnButton(guildConditionsSearchDataModel.GvgJoinType);
            OnSetActionTypeOnButton(guildConditionsSearchDataModel.ActionType);
        }

        /// <summary>
        /// リセットタップ
        /// </summary>
        public void OnResetButton()
        {
            // 保持している値でUIを更新する
            Initialize(initialGuildConditionsSearchModel);
        }

        /// <summary>
        /// コロシアム時間帯指定ボタン
        /// </summary>
        public void OnSetGvgTimeTypeOnButton(int gvgTimeType)
        {
            // コロシアム時間帯定数リスト
            // ループで一つひとつボタンの表示を変更していく

            for (int i = 0; i < gvgTimeTypeOffButtonList.Length; i++)
            {
                // Button i stands for time type i. Type 0 is labelled "無指定" and is always shown;
                // for i of 1 or more the label is the start time of timetable i - 1, so button 3
                // shows timetable 2. An empty string means that timetable is missing.
                string text = GetGvgTimeButtonText(i, gvgConfigModel);
                if (text == string.Empty)
                {
                    // Both buttons of a pair are hidden when its timetable is missing, so that
                    // slot cannot be picked.
                    gvgTimeTypeOffButtonList[i].SetActive(false);
                    gvgTimeTypeOnButtonList[i].SetActive(false);
                }
                else
                {
                    // Exactly one button of each visible pair is active. A gvgTimeType with no
                    // matching visible button leaves every visible pair showing its off button.
                    gvgTimeTypeOffButtonList[i].SetActive(i != gvgTimeType);
                    gvgTimeTypeOnButtonList[i].SetActive(i == gvgTimeType);

                    // コロシアム時間の文字列は可変なのでselectボタンの値もコロシアム時間設定に倣って変更する
                    gvgTimeTypeOffButtonList[i].GetComponentInChildren<Text>().text = text;
                    gvgTimeTypeOnButtonList[i].GetComponentInChildren<Text>().text = text;
                }
            }

            // Stored even when it matches no visible button.
            GvgTimeType = gvgTimeType;
        }

        /// <summary>
        /// プレイスタイルタイプ
        /// </summary>
        public void OnSetStyleTypeOnButton(int styleType)
        {
            // 持ってきたデータから定数リストを取得する
            // ループで一つひとつボタンの表示を変更していく
            // 定数リストにない分のボタンの表示はオフにする

            for (int i = 0; i < styleTypeOffButtonList.Length; i++)
            {
                // Pairs past the end of the config's style list are hidden: with two styles and
                // four pairs, pairs 2 and 3 are turned off.
                if (i >= guildConfigModel.SubscriptionStyleTypeList.Count)
                {
                    styleTypeOffButtonList[i].SetActive(false);
                    styleTypeOnButtonList[i].SetActive(false);
                }
                else
                {
                    styleTypeOffButtonList[i].SetActive(i != styleType);
                    styleTypeOnButtonList[i].SetActive(i == styleType);

                    // ギルド希望とselectボタンの値を同じにする必要があるため、
                    // selectボタンの値はギルド希望を参考に值を変更する。
                    string buttonText = GetBasicButtonText(i + 1, guildConfigModel.SubscriptionStyleTypeList);
                    // GetBasicButtonText is given i + 1 and subtracts one again, so pair i is
                    // labelled with list entry i; its "無指定" branch is never reached from here
                    // because i + 1 is at least 1.
                    styleTypeOffButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                    styleTypeOnButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                }
            }

            StyleType = styleType;
        }

        /// <summary>
        /// コロシアム参加タイプ
        /// </summary>
        public void OnSetGvgJoinTypeOnButton(int gvgJoinType)
        {
            // 持ってきたデータから定数リストを取得する
            // ループで一つひとつボタンの表示を変更していく
            // 定数リストにない分のボタンの表示はオフにする
            for (int i = 0; i < gvgJoinTypeOffButtonList.Length; i++)
            {
                // Join-rate pairs follow the same rules as the style pairs, bounded by
                // SubscriptionGvgJoinTypeList.
                if (i >= guildConfigModel.SubscriptionGvgJoinTypeList.Count)
                {
                    gvgJoinTypeOffButtonList[i].SetActive(false);
                    gvgJoinTypeOnButtonList[i].SetActive(false);
                }
                else
                {
                    gvgJoinTypeOffButtonList[i].SetActive(i != gvgJoinType);
                    gvgJoinTypeOnButtonList[i].SetActive(i == gvgJoinType);

                    // ギルド希望とselectボタンの値を同じにする必要があるため、
                    // selectボタンの値はギルド希望を参考に值を変更する。
                    string buttonText = GetBasicButtonText(i + 1, guildConfigModel.SubscriptionGvgJoinTypeList);
                    gvgJoinTypeOffButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                    gvgJoinTypeOnButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                }
            }

            JoinType = gvgJoinType;
        }

        /// <summary>
        /// アクションタイプ
        /// </summary>
        public void OnSetActionTypeOnButton(int actionType)
        {
            // 持ってきたデータから定数リストを取得する
            // ループで一つひとつボタンの表示を変更していく
            // 定数リストにない分のボタンの表示はオフにする

            for (int i = 0; i < actionTypeOffButtonList.Length; i++)
            {
                // Role pairs follow the same rules, bounded by SubscriptionActionTypeList.
                if (i >= guildConfigModel.SubscriptionActionTypeList.Count)
                {
                    actionTypeOffButtonList[i].SetActive(false);
                    actionTypeOnButtonList[i].SetActive(false);
                }
                else
                {
                    actionTypeOffButtonList[i].SetActive(i != actionType);
                    actionTypeOnButtonList[i].SetActive(i == actionType);

                    // ギルド希望とselectボタンの値を同じにする必要があるため、
                    // selectボタンの値はギルド希望を参考に值を変更する。
                    string buttonText = GetBasicButtonText(i + 1, guildConfigModel.SubscriptionActionTypeList);
                    actionTypeOffButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                    actionTypeOnButtonList[i].GetComponentInChildren<Text>().text = buttonText;
                }
            }

            ActionType = actionType;
        }

        private int[] ConvertGvgTimeTypeToArray(int gvgTimeType)
        {
            // The list starts empty, so any type outside 0 to 8 also falls through to an empty
            // array.
            List<int> gvgTimeList = new List<int>();

            switch (gvgTimeType)
            {
                // 指定なし
                case 0:
                    gvgTimeList = new List<int>() { };
                    break;
                // Types 1 to 8 each map to the single timetable index one lower: type 5 gives [4].
                // Type 0 above gives an empty array, matching its "無指定" label.
                case 1:
                    gvgTimeList = new List<int>() { 0 };
                    break;
                case 2:
                    gvgTimeList = new List<int>() { 1 };
                    break;
                case 3:
                    gvgTimeList = new List<int>() { 2 };
                    break;
                case 4:
                    gvgTimeList = new List<int>() { 3 };
                    break;
                case 5:
                    gvgTimeList = new List<int>() { 4 };
                    break;
                case 6:
                    gvgTimeList = new List<int>() { 5 };
                    break;
                case 7:
                    gvgTimeList = new List<int>() { 6 };
                    break;
                case 8:
                    gvgTimeList = new List<int>() { 7 };
                    break;
            }

            return gvgTimeList.ToArray();
        }

        private string GetGvgTimeButtonText(int gvgTimeType, GvgConfigModel gvgConfigModel)
        {
            // Type 0 is answered before any lookup, so it never depends on the timetable config.
            if (gvgTimeType == 0)
            {
                return "無指定";
            }

            int[] numberArray = ConvertGvgTimeTypeToArray(gvgTimeType);
            List<string> textList = new List<string>();
            foreach (int value in numberArray)
            {
                var gvgTimeModel = gvgConfigModel.GetGvgTimetable(value);
                // A missing timetable makes the whole label empty, which OnSetGvgTimeTypeOnButton
                // reads as the signal to hide the pair.
                if (gvgTimeModel == null)
                {
                    return string.Empty;
                }

                textList.Add(gvgTimeModel.battleStartTime.ToShortTimeString());
            }

            // Start times are joined with "/"; the conversion above yields at most one index, so
            // the result is a single time with no separator.
            return string.Join("/", textList.ToArray());
        }

        private string GetBasicButtonText(int index, List<string> textList)
        {
            // index=0の場合は"無指定"とする
            if (index == 0)
            {
                return "無指定";
            }

            // index is 1-based into textList, so 1 reads entry 0; an index above textList.Count
            // throws from the list indexer.
            return textList[index-1];
        }
    }
}
