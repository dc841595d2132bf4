/*
 * Holds the friend list for choosing which friends join a quest, and tracks a sort key, a sort
 * direction and a name prefix filter. It exposes a view sorted from those settings. Selected
 * friends always come first, sorted among themselves, followed by unselected friends that pass the
 * name filter, sorted the same way. Selection is toggled on the friend models themselves, and
 * CanSelectFriend caps it at four. UpdateLocalData writes the selected friends, in current display
 * order, to the quest and friend repositories.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;

namespace Alice.Model.QuestOutBattle
{
    /// <summary>
    /// フレンドの狩り選択
    /// </summary>
    public class QuestFriendSelectModel {
    
        /// <summary>
        /// The list passed in is never reordered. Sorting and filtering build new lists on each
        /// read, and selection state lives in the shared friend models.
        /// </summary>
        private List<QuestFriendModel> questFriendModelList;
    
        public QuestFriendSelectModel(List<QuestFriendModel> questFriendModelList)
        {
            this.questFriendModelList = questFriendModelList;
            // Default view is highest total power first.
            SortParam      = SortParamType.TotalPower;
            SortOrderBy    = SortOrderByType.Desc;
        }
    
        /// <summary>
        /// ソート順
        /// </summary>
        public SortParamType SortParam { private set; get; }
    
        /// <summary>
        /// 並び順
        /// </summary>
        public SortOrderByType SortOrderBy { private set; get; }
    
        /// <summary>
        /// ユーザクエスト情報
        /// </summary>
        public UserQuestDataModel UserQuestDataModel
        {
            // Fetched from the repository on every read rather than cached here.
            get { return AriesSingleton<UserQuestDataModelRepository>.Instance.GetOwnData(); }
        }
    
        /// <summary>
        /// フレンドリスト
        /// </summary>
        public List<QuestFriendModel> QuestFriendModelList {
            get {
                // Rebuilds the list on each access, so reading it repeatedly inside a loop redoes
                // the filter and the sort each time.
                switch (SortOrderBy)
                {
                    case SortOrderByType.Asc:
                        return GetQuestFriendModelByOrderBy();
                    case SortOrderByType.Desc:
                        return GetQuestFriendModelByOrderByDescending();
                }
                // Reached only for values outside the two enum members, and returns the stored
                // list unsorted and unfiltered.
                return questFriendModelList;
            }
        }
    
        /// <summary>
        /// 並べ変え結果取得（昇順）
        /// </summary>
        /// <returns></returns>
        private List<QuestFriendModel> GetQuestFriendModelByOrderBy()
        {
            // The name filter never hides selected friends, so a chosen friend stays visible while
            // the user searches.
            List<QuestFriendModel> questFriendModelList1 = questFriendModelList
                .Where(model => { return model.HasSetJoinFriend; })
                .OrderBy(GetSortCondition()).ToList();
            
            // Unselected friends are kept only when the filter is empty or the name starts with
            // it; e.g. filter "Al" keeps "Alice" but drops "Sally".
            questFriendModelList1.AddRange(
                questFriendModelList
                    .Where(model => { return !model.HasSetJoinFriend; })
                    .Where(model => { return string.IsNullOrEmpty(nameSearchCondition) || model.QuestFriendDataModel.Name.StartsWith(nameSearchCondition); })
                    .OrderBy(GetSortCondition()).ToList());
    
            return questFriendModelList1;
        }
    
        /// <summary>
        /// 並べ変え結果取得（降順）
        /// </summary>
        /// <returns></returns>
        private List<QuestFriendModel> GetQuestFriendModelByOrderByDescending()
        {
            // Same two-block layout as the ascending version, with each block sorted descending.
            List<QuestFriendModel> questFriendModelList1 = questFriendModelList
                .Where(model => { return model.HasSetJoinFriend; })
                .OrderByDescending(GetSortCondition()).ToList();
            
            questFriendModelList1.AddRange(
                questFriendModelList
                    .Where(model => { return !model.HasSetJoinFriend; })
                    .Where(model => { return string.IsNullOrEmpty(nameSearchCondition) || model.QuestFriendDataModel.Name.StartsWith(nameSearchCondition); })
                    .OrderByDescending(GetSortCondition()).ToList());
    
            return questFriendModelList1;
        }
        
        /// <summary>
        /// ソート条件取得
        /// </summary>
        /// <returns></returns>
        private System.Func<QuestFriendModel, int> GetSortCondition()
        {
            // Rank sorts by the friend's Level. Any value not matched falls back to TotalPower.
            switch (SortParam)
            {
                case SortParamType.TotalPower :
                    return model => model.QuestFriendDataModel.TotalPower;
                case SortParamType.Rank :
                    return model => model.QuestFriendDataModel.Level;
            }
    
            return model => model.QuestFriendDataModel.TotalPower;
        }
    
        /// <summary>
        /// 並べ方パラメータ設定
        /// </summary>
        /// <returns></returns>
        public void SetSortParam(SortOrderByType sortOrderByType, SortParamType sortParamType)
        {
            // Only stores the settings; the next read of QuestFriendModelList applies them.
            this.SortOrderBy = sortOrderByType;
            this.SortParam   = sortParamType;
        }

        /// <summary>
        /// An empty string means no filter, and string.IsNullOrEmpty treats null the same way.
        /// </summary>
        private string nameSearchCondition = string.Empty;
        /// <summary>
        /// The text is used as a prefix and is not trimmed, so a trailing space narrows the match.
        /// </summary>
        public void SetNameSearchCondition(string inputFieldText)
        {
            nameSearchCondition = inputFieldText;
        }
    
        /// <summary>
        /// 選択しているフレンド数
        /// </summary>
        public int SelectedFriendCount { get { return questFriendModelList.Where(model => { return model.HasSetJoinFriend; }).Count(); } }

        /// <summary>
        /// フレンドを選択できるかどうか
        /// </summary>
        /// <param name="questFriendModel"></param>
        /// <returns></returns>
        public bool CanSelectFriend(QuestFriendModel questFriendModel)
        {
            // A selected friend can always be toggled off, even when four are already chosen.
            if (questFriendModel.HasSetJoinFriend) return true;
            // With three selected, another may be added; with four, any unselected friend is
            // refused.
            return questFriendModelList.Where(model => { return model.HasSetJoinFriend; }).Count() < 4;
        }
    
        /// <summary>
        /// ストーリークエスト参加フレンドを選択する
        /// </summary>
        /// <param name="questFriendModel"></param>
        public void SelectJoinFriend(QuestFriendModel questFriendModel)
        {
            // Toggles without consulting CanSelectFriend, so the four-friend limit holds only when
            // callers check it first.
            questFriendModel.ToggleJoinFriend();
        }

        /// <summary>
        /// 監視対象のデータをローカルに書き込みする
        /// </summary>
        public void UpdateLocalData()
        {
            // Reads through QuestFriendModelList, so slot order follows the current sort. Selected
            // friends are never filtered out.
            List<QuestFriendModel> joinFriendList = QuestFriendModelList.Where(model => { return model.HasSetJoinFriend; }).ToList();
            // Empty slots are written as 0; e.g. two selected friends give ids A, B, 0, 0. A fifth
            // selected friend would not be written.
            int friend1Id = joinFriendList.Count <= 0 ? 0 : joinFriendList[0].QuestFriendDataModel.UserId;
            int friend2Id = joinFriendList.Count <= 1 ? 0 : joinFriendList[1].QuestFriendDataModel.UserId;
            int friend3Id = joinFriendList.Count <= 2 ? 0 : joinFriendList[2].QuestFriendDataModel.UserId;
            int friend4Id = joinFriendList.Count <= 3 ? 0 : joinFriendList[3].QuestFriendDataModel.UserId;
    
            AriesSingleton<UserQuestDataModelRepository>.Instance.SetJoinFriend(friend1Id, friend2Id, friend3Id, friend4Id);
            // Sets the join status to specific friends even when no friend is selected.
            AriesSingleton<UserQuestDataModelRepository>.Instance.SetJoinStatus(QuestJoinStatus.SpecificFriend);
            AriesSingleton<QuestFriendDataModelRepository>.Instance.UpdateByModelList(joinFriendList);
            AriesSingleton<QuestUserStoredDataModelRepository>.Instance.SetJoinFriendSettingStatusType(QuestUserStoredDataModel.JoinFriendSettingStatusType.Modify);
        }

        /// <summary>
        /// 並び順
        /// </summary>
        public enum SortOrderByType {
            Asc, Desc
        }
    
        /// <summary>
        /// フレンドのソート条件
        /// </summary>
        public enum SortParamType {
            Rank, TotalPower
        }
    }
}
