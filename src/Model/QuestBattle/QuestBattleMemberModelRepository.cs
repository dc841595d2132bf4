/*
 * Looks up guild member records held by QuestBattleDataManager and wraps each hit in a model
 * through QuestBattleMemberModelFactory, so a single lookup with no match returns null. Side
 * filters compare guildDataId with the SideType value cast to int. The sequence finds return lazy
 * Where/Select queries, so each enumeration filters the list again and creates new model objects.
 * Regist and RegisterAll upsert records into that list, and Remove swaps in a filtered copy.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Config.Battle;
using Alice.Data.QuestBattle;
using Alice.Manager.QuestBattle;
using Alice.Model.User;
using Aries.Chat;
using Aries.Common;

namespace Alice.Model.QuestBattle
{
    public class QuestBattleMemberModelRepository : AriesSingleton<QuestBattleMemberModelRepository>
    {
        /// <summary>
        /// Cached own user id, where 0 means not fetched yet; FindOwn keeps asking
        /// UserModelRepository until it gets a non-zero id.
        /// </summary>
        private int ownUserId;

        /// <summary>
        /// Matches on userId alone, so when the same id appears on both sides, the first record in
        /// list order wins.
        /// </summary>
        public QuestBattleMemberModel FindByUserId(int userId)
        {
            var member = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .FirstOrDefault(r => r.userId == userId);
            return AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(member);
        }

        public QuestBattleMemberModel FindByUserIdAndSide(int userId, Alice.Config.Battle.SideType side)
        {
            var member = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .FirstOrDefault(r => r.userId == userId && r.guildDataId == (int)side);
            return AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(member);
        }


        public IEnumerable<QuestBattleMemberModel> FindBySide(Alice.Config.Battle.SideType side)
        {
            var members = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .Where(r => r.guildDataId == (int) side);

            return members.Select(r => AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(r));
        }

        /// <summary>
        /// A member is left out only when hp is 0 or less and modeType has reached
        /// maxModeChangeNum; for example, hp 0 with modeType 1 and maxModeChangeNum 2 is still
        /// returned.
        /// </summary>
        public IEnumerable<QuestBattleMemberModel> FindBySideIsAlive(Alice.Config.Battle.SideType side)
        {
            var members = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .Where(r => r.guildDataId == (int) side && !(r.hp <= 0 && r.modeType == r.maxModeChangeNum));

            return members.Select(r => AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(r));
        }

        /// <summary>
        /// 指定陣営内でmemberRankが一致するメンバーを返す
        /// </summary>
        /// <param name="memberRank"></param>
        /// <param name="side"></param>
        /// <returns></returns>
        public QuestBattleMemberModel FindBySideAndMemberRank(int memberRank, Alice.Config.Battle.SideType side)
        {
            var member = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .FirstOrDefault(r => r.guildDataId == (int) side && r.memberRank == memberRank);

            return AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(member);
        }

        public QuestBattleMemberModel FindOwn()
        {
            // Only the first call with a zero cache reaches UserModelRepository; later calls reuse
            // the stored id.
            if (ownUserId == 0)
                ownUserId = AriesSingleton<UserModelRepository>.Instance.GetOwn().UserId;

            // Only the Lhs side is searched, so an own record stored on the Rhs side is not found
            // here.
            var member = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .FirstOrDefault(r => r.guildDataId == (int) SideType.Lhs && r.userId == ownUserId);
            return AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(member);
        }

        /// <summary>
        /// 現在バトル中で自分が操作権を持つmemberを返す
        /// </summary>
        /// <returns></returns>
        public IEnumerable<QuestBattleMemberModel> FindOwnByInBattle()
        {
            // Lhs members whose isChangedMember is false.
            var members = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .Where(r => r.guildDataId == (int) SideType.Lhs && r.isChangedMember == false);

            return members.Select(r => AriesSingleton<QuestBattleMemberModelFactory>.Instance.Create(r));
        }

        /// <summary>
        /// Upserts by userId. An existing record is updated in place so references to it stay
        /// valid; otherwise the record from the new model is appended. Matching also requires the same side.
        /// </summary>
        public void Regist(QuestBattleMemberModel newModel)
        {
            // The side comes from the new record's guildDataId, so the same userId on the other
            // side counts as a separate record.
            var member = AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember
                .FirstOrDefault(user => user.userId == newModel.UserId && user.guildDataId == newModel.member.guildDataId);
            // newModel.member itself is stored only on insert; after an update the list keeps
            // holding the existing object.
            if (member != null) member.LoadSameMember(newModel.member);
            else AriesSingleton<QuestBattleDataManager>.Instance.QuestBattleGuildMember.Add(newModel.member);
        }

        /// <summary>
        /// Upserts every model, as Regist does for one.
        /// </summary>
        public void RegisterAll(IEnumerable<QuestBattleMemberModel> newModels)
        {
            // Models are applied in order, so a later model with the same userId and side is
            // loaded onto the record an earlier one added.
            foreach (var newModel in newModels)
            {
                Regist(newModel);
            }
        }

        /// <summary>
        /// Removes the member's record (same userId and side). The list is replaced, not changed
        /// in place, so a lazy lookup being enumerated keeps its own list.
        /// </summary>
        public void Remove(QuestBattleMemberModel model)
        {
            var dataManager = AriesSingleton<QuestBattleDataManager>.Instance;
            // Every record with that userId and side is dropped, not just the first; model.Side is
            // cast to int to compare with guildDataId.
            dataManager.QuestBattleGuildMember = dataManager.QuestBattleGuildMember
                .Where(r => !(r.userId == model.UserId && r.guildDataId == (int) model.Side))
                .ToList();
        }
    }
}
