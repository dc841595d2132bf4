/*
 * A popup that shows a guild's GvG event ranking. Show expects an InitialData wrapping the ranking
 * model. It sets up the list's visibility and first page through the ranking parts, and only then
 * opens the popup via the base class. Initialize is separate and only updates which mode tab is
 * highlighted in the menu parts.
 */
using Alice.Controller.GvgEvent;
using Alice.EventHandler.GvgEvent;
using Alice.Model.Guild;
using Alice.View.Common;
using Alice.View.Guild;
using System;
using UnityEngine;
using UnityEngine.UI;
using RenvaNix.Util;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// ギルドのGvgイベントランキングポップアップ
    /// </summary>
    public class GvgEventRankingPopUpParts : PopupView
    {
        #region inspector

        /// <summary>
        /// メニューボタンのパーツ
        /// </summary>
        [SerializeField]
        private GvgEventGuildRankingMenuParts gvgEventGuildRankingMenuParts;

        /// <summary>
        /// ギルド戦ランキングの詳細画面
        /// </summary>
        [SerializeField]
        public GvgEventGuildRankingParts gvgEventGuildRankingParts;
        #endregion

        /// <summary>
        /// 表示する情報
        /// </summary>
        public class InitialData
        {
            /// <summary>
            /// The ranking model that Show passes to the ranking parts, both for the visibility
            /// setup and for the list fill.
            /// </summary>
            public GuildGvgEventRankingModel guildGvgEventRankingModel;

            /// <summary>
            /// データ
            /// </summary>
            /// <param name="guildGvgEventRankingModel">ギルドのGvgイベントランキングモデル</param>
            public InitialData(GuildGvgEventRankingModel guildGvgEventRankingModel)
            {
                this.guildGvgEventRankingModel = guildGvgEventRankingModel;
            }
        }

        #region public method

        public override void Show<T>(Transform container, T data, Action action = null)
        {
            // data must be an InitialData. Any other type gives null from the as-cast, and the
            // next line then throws NullReferenceException.
            var initialData = data as InitialData;
            // Visibility is set before the list is filled, and both happen before DoShow, so the
            // popup opens with its content already in place.
            gvgEventGuildRankingParts.Initialize(initialData.guildGvgEventRankingModel);
            gvgEventGuildRankingParts.UpdateListView(initialData.guildGvgEventRankingModel);
            base.DoShow(container, action);
        }

        /// <summary>
        /// イベントギルドランキングの表示
        /// </summary>
        /// <param name="guildGvgEventRankingModel">ギルドのGvgイベントランキングモデル</param>
        public void Initialize(GuildGvgEventRankingModel guildGvgEventRankingModel)
        {
            // Only the menu tab state changes here; the list itself is not refreshed.
            gvgEventGuildRankingMenuParts.OnSetGuildRankingMenuViewType(guildGvgEventRankingModel.Mode);
        }
        #endregion
    }
}
