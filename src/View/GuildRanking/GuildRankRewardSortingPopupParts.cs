/*
 * Drives the popup for choosing which guild rank's rewards are listed. Show casts its data to
 * InitialData and passes the starting rank and config model to Initialize. Initialize maps the
 * rank to a button index with ReverseRankIndex, lights that button, labels the buttons from
 * GuildRankList and enables the matching sort-type buttons. OnSetGuildRankViewType converts the
 * index back to a rank, stores it in selectedRank and hands it to the OK button, which keeps the
 * button and selectedRank in step. Initialize must run before the other methods, because
 * guildConfigModel is only set there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Alice.Config.Guild;
using Alice.EventHandler.Common;
using Alice.Model.Config;
using Alice.View.Common;
using Alice.View.GvgOutBattle;
using Alice.Controller.GvgOutBattle;

namespace Alice.View.GuildRanking {
    /// <summary>
    /// ギルドランク報酬獲得一覧ポップアッププレファブの挙動を定義するクラス
    /// </summary>
    public class GuildRankRewardSortingPopupParts : PopupView {
        #region フィールド

        /// <summary>
        /// ギルドランク絞込ボタンのインスタンス配列
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankOnButtonList;

        /// <summary>
        /// ギルドランク非絞込（全件）ボタンのインスタンス配列
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankOffButtonList;

        /// <summary>
        /// ギルドランク絞込ボタンのプロパティ用のインスタンス配列
        /// </summary>
        [SerializeField]
        private GameObject[] guildRankSortTypeButtonList;

        /// <summary>
        /// ギルドランクOKボタン
        /// </summary>
        [SerializeField]
        private GvgRewardRankOKButton gvgRewardRankOKButton;

        /// <summary>
        /// ユーザーのギルドランクをEnumから連番に連結
        /// </summary>
        private GuildConfigModel guildConfigModel;

        /// <summary>
        /// ギルドランクの選択値
        /// </summary>
        private int selectedRank = 99;
        #endregion
        #region プロパティ
        #endregion

        #region イベント
        #endregion

        #region メソッド

        /// <summary>
        /// PopupViewを表示
        /// </summary>
        /// <param name="container">PopupViewの親</param>
        /// <param name="data">遷移先に渡すデータ</param>
        /// <param name="action">PopupView表示後に実行する処理</param>
        //引数にデータを渡してPopup表示する
        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // The caller must pass an InitialData, because initData's fields are read without
            // checking the result of the cast.
            var initData = data as InitialData;

            Initialize(initData.rank, initData.guildConfigModel);

            // The buttons are configured before DoShow runs, so the popup opens already showing
            // the selected rank.
            this.DoShow(container, action);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize(int rank, GuildConfigModel guildConfigModel)
        {
            this.guildConfigModel = guildConfigModel;
            this.selectedRank = rank;

            // selectedRank holds a rank, but the button arrays are indexed by position, so
            // ReverseRankIndex converts the rank first. OnSetGuildRankViewType then converts the
            // index back and overwrites selectedRank with the result.
            OnSetGuildRankViewType(this.guildConfigModel.ReverseRankIndex(this.selectedRank));

            // 所持しているギルドランクのボタン名・表示を有効化
            SetButtonText(guildConfigModel.GuildRankList);
            // Only the length of GuildRankList is read here, so the in-place Reverse done by
            // SetButtonText does not change which buttons this call enables.
            OnSetGuildRankSortTypeButton(guildConfigModel.GuildRankList);
            // 報酬獲得ランクをセットする
            gvgRewardRankOKButton.SetGuildRankType((GuildRankType)this.selectedRank);
        }

        /// <summary>
        /// ギルドランクの表示を切り替える
        /// </summary>
        /// <param name="index">ギルドランク名のインデックスを連番にしたもの</param>
        private void OnSetGuildRankViewType(int index)
        {
            // The loop runs over the off-button array and indexes the on-button array with the
            // same i, so the on array must be at least as long as the off array.
            for (int i = 0; i < guildRankOffButtonList.Length; i++)
            {
                // ランク数によってボタン数が変動するので、ランク数を超えたボタンは非表示にする
                if(guildConfigModel.GuildRankList.Count <= i)
                {
                    guildRankOffButtonList[i].SetActive(false);
                    guildRankOnButtonList[i].SetActive(false);
                    continue;
                }
                // Exactly one button of each pair is shown. With index 2, slot 2 shows its on
                // button and every other slot within the rank count shows its off button. An index
                // outside that range leaves every slot showing off.
                guildRankOffButtonList[i].SetActive(i != index);
                guildRankOnButtonList[i].SetActive(i == index);
            }

            selectedRank = guildConfigModel.ReverseRankIndex((index));
            // 報酬獲得ランクをセットする
            gvgRewardRankOKButton.SetGuildRankType((GuildRankType)selectedRank);
        }

        /// <summary>
        /// ギルドランクボタンのテキストを設定する
        /// </summary>
        /// <param name="guildRankList"></param>
        private void SetButtonText(List<string> guildRankList) 
        {
            // ギルド目安ランクとUIのボタンの並びを合わせる為Reverse
            guildRankList.Reverse();

            // Reverse has already reordered the passed list in place, so names A, B, C label the
            // buttons C, B, A. The loop follows the list, so both button arrays must hold at least
            // GuildRankList.Count entries.
            for(int i=0; i<guildRankList.Count; i++)
            {
                guildRankOffButtonList[i].GetComponentInChildren<Text>().text = guildRankList[i];
                guildRankOnButtonList[i].GetComponentInChildren<Text>().text = guildRankList[i];
            }
        }
        
        /// <summary>
        /// ギルドランクボタンのプロパティの挙動をセットする
        /// 所持しているギルドランクのボタンのみプロパティを表示
        /// </summary>
        private void OnSetGuildRankSortTypeButton(List<string> guildRankList)
        {
            for (int i = 0; i < guildRankSortTypeButtonList.Length; i++)
            {
                // Every sort-type button is hidden first, so only the ranks reached by the loop
                // below end up visible.
                guildRankSortTypeButtonList[i].SetActive(false);
            }
            for (int i = 0; i < guildRankList.Count; i++)
            {
                // 99ならボタンを表示させない
                var key = guildConfigModel.ReverseRankIndex(i);
                // The loop index is a position in GuildRankList, and ReverseRankIndex turns it
                // into a button slot. Any key past the last slot is skipped instead of indexing
                // out of range.
                if (key > guildRankSortTypeButtonList.Length - 1)
                {
                    continue;
                }
                guildRankSortTypeButtonList[key].SetActive(true);
            }
        }
        #endregion

        /// <summary>
        /// Carries the starting rank and the config model from the caller into Show.
        /// </summary>
        public class InitialData
        {
            public GuildConfigModel guildConfigModel;
           public int rank;

            public InitialData(int rank, GuildConfigModel guildConfigModel)
            {
                this.rank = rank;
                this.guildConfigModel = guildConfigModel;
            }
        }
    }
}
