/*
 * Reads and writes one UserGameProgressValue that the key-value store keeps for all users of the
 * device. Get returns a model built from the stored value, or from in-memory defaults when nothing
 * is stored. Each setter reads the current value, or starts a new one, changes one field and
 * writes the whole value back, so the other field keeps its stored content.
 */
using RenvaNix.Core.Local;
using Aries.Common;
using Aries.Http;
using Alice.Net.Http.Mission;
using Alice.Model.Tutorial;
using Alice.Model.QuestOutBattle;

namespace Alice.Model.User
{
    /// <summary>
    /// 端末に保存しているUserGameProgressValueクラスのリポジトリクラス.
    /// </summary>
    public class UserGameProgressModelRepository : AriesSingleton<UserGameProgressModelRepository>
    {
        /// <summary>
        /// UserGameProgressValueクラスを取得.
        /// </summary>
        /// <returns></returns>
        public UserGameProgressModel Get()
        {
            var userGameProgressValue = Kvs.Instance.GetDataSyncForAllUser<Alice.Data.User.UserGameProgressValue>();
            if (userGameProgressValue == null)
            {
                // These defaults stay in memory only. Nothing is saved here, so Get keeps
                // returning first boot true and the Impulse map group until a setter stores a
                // value.
                userGameProgressValue = new Alice.Data.User.UserGameProgressValue();
                userGameProgressValue.isFirstBoot = true;
                userGameProgressValue.questMapGroupType = QuestMapGroupType.Impulse;
            }
                
            return UserGameProgressModelFactory.Instance.Create(userGameProgressValue);
        }

        /// <summary>
        /// 最初に起動したかどうかのフラグをセットする.
        /// </summary>
        /// <param name="isFirstBoot">If set to <c>true</c> is first boot.</param>
        public void SetFirstBoot(bool isFirstBoot = false)
        {
            var userGameProgressValue = Kvs.Instance.GetDataSyncForAllUser<Alice.Data.User.UserGameProgressValue>();
            if (userGameProgressValue == null)
                userGameProgressValue = new Alice.Data.User.UserGameProgressValue();

            // When SetFirstBoot is called with no argument, the default parameter stores false.
            userGameProgressValue.isFirstBoot = isFirstBoot;
            Kvs.Instance.SetDataForAllUser(userGameProgressValue);
        }

        /// <summary>
        /// クエストマップの遷移位置セットする（章数）
        /// </summary>
        /// <param name="questMapGroupType">Quest map group type.</param>
        public void SetQuestMapGroupType(QuestMapGroupType questMapGroupType)
        {
            var userGameProgressValue = Kvs.Instance.GetDataSyncForAllUser<Alice.Data.User.UserGameProgressValue>();
            if (userGameProgressValue == null)
                userGameProgressValue = new Alice.Data.User.UserGameProgressValue();
            
            // Only the map group changes, so isFirstBoot keeps whatever value was stored before.
            userGameProgressValue.questMapGroupType = questMapGroupType;
            Kvs.Instance.SetDataForAllUser(userGameProgressValue);
        }
    }
}
