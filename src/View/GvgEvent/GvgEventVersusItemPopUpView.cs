/*
 * Popup that shows the two guilds of one selection match side by side. Show reads the match model
 * and the player's guild id from InitialData. The player's guild goes on the left with the
 * selected frame, and the opponent goes on the right. Each side is a new instance of one prefab,
 * and the base popup is shown after both exist.
 */
using System;
using Aries.Common;
using Alice.Data;
using Alice.EventHandler;
using Alice.EventHandler.Common;
using Alice.Model;
using Alice.Model.GvgEvent;
using Alice.Model.Guild;
using Alice.View.Common;
using UnityEngine;

namespace Alice.View.GvgEvent
{
    /// <summary>
    /// 対戦一覧を表示するポップアップ
    /// </summary>
    public class GvgEventVersusItemPopupView : PopupView
    {
        /// <summary>
        /// Payload for Show: the match to display and the player's guild id. The id only decides
        /// which side goes on the left and is highlighted.
        /// </summary>
        public class InitialData
        {
            public GvgEventSelectionScheduleModel gvgEventSelectionScheduleModel;
            public int ownGuildDataId;
        }

        [SerializeField] private GvgEventVersusItemView gvgEventVersusItemViewPrefab;

        [SerializeField] private Transform leftGvgEventVersusItemViewParent;
        
        [SerializeField] private Transform rightGvgEventVersusItemViewParent;

        /// <summary>
        /// The last created instances; each Show call overwrites these references with new ones.
        /// </summary>
        private GvgEventVersusItemView leftGvgEventVersusItemView;

        private GvgEventVersusItemView rightGvgEventVersusItemView;

        public override void Show<T>(Transform container, T data, Action action)
        {
            if (data == null)
            {
                return;
            }

            var initialData = data as InitialData;
            var gvgEventSelectionScheduleModel = initialData.gvgEventSelectionScheduleModel;

            // Any own id other than GuildDataIdA puts guild B on the left as selected, even if the
            // id matches neither side. For example, own 7 with A=3 and B=9 shows B highlighted on
            // the left.
            if (initialData.ownGuildDataId == gvgEventSelectionScheduleModel.GuildDataIdA)
            {
                leftGvgEventVersusItemView = CreateGvgEventVersusItemView(leftGvgEventVersusItemViewParent, gvgEventSelectionScheduleModel.GuildDataNameA, gvgEventSelectionScheduleModel.RankingA,
                    gvgEventSelectionScheduleModel.GuildMasterNameA, gvgEventSelectionScheduleModel.GuildDataIdA, true);
                rightGvgEventVersusItemView = CreateGvgEventVersusItemView(rightGvgEventVersusItemViewParent, gvgEventSelectionScheduleModel.GuildDataNameB, gvgEventSelectionScheduleModel.RankingB,
                    gvgEventSelectionScheduleModel.GuildMasterNameB, gvgEventSelectionScheduleModel.GuildDataIdB);
            }
            else
            {
                leftGvgEventVersusItemView = CreateGvgEventVersusItemView(leftGvgEventVersusItemViewParent, gvgEventSelectionScheduleModel.GuildDataNameB, gvgEventSelectionScheduleModel.RankingB,
                    gvgEventSelectionScheduleModel.GuildMasterNameB, gvgEventSelectionScheduleModel.GuildDataIdB, true);
                rightGvgEventVersusItemView = CreateGvgEventVersusItemView(rightGvgEventVersusItemViewParent, gvgEventSelectionScheduleModel.GuildDataNameA, gvgEventSelectionScheduleModel.RankingA,
                    gvgEventSelectionScheduleModel.GuildMasterNameA, gvgEventSelectionScheduleModel.GuildDataIdA);
            }
            
            base.Show(container, data, action);
        }
        
        /// <summary>
        /// Instantiates the prefab and parents it with worldPositionStays false so it keeps its
        /// local layout. It then moves it to the parent's local origin and fills in its data.
        /// isSelected defaults to false, so only the left side is framed.
        /// </summary>
        private GvgEventVersusItemView CreateGvgEventVersusItemView(Transform parent, string guildName, int guildRank, string guildMasterName, int guildDataId, bool isSelected = false)
        {
            var view = Instantiate(gvgEventVersusItemViewPrefab);
            view.transform.SetParent(parent, false);
            view.transform.localPosition = Vector2.zero;
            view.SetUI(guildName, guildRank, guildMasterName, guildDataId, isSelected);
            return view;
        }
    }
}
