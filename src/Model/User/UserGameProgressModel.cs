using Alice.Model.QuestOutBattle;

namespace Alice.Model.User
{
    /// <summary>
    /// 端末に保存するUserGameProgressValueクラスに対するアクセッサクラス.
    /// </summary>
    public class UserGameProgressModel
    {
        // KVSに保存するクラスを保持する
        private Alice.Data.User.UserGameProgressValue userGameProgressValue;

        /// <summary>
        /// 端末に保存した値から作成する.
        /// </summary>
        /// <param name="userGameProgressValue">User game progress value.</param>
        public UserGameProgressModel(Alice.Data.User.UserGameProgressValue userGameProgressValue)
        {
            // The stored value is kept by reference; the repository reads it again from storage on
            // each call instead of using this instance.
            this.userGameProgressValue = userGameProgressValue;
        }

        /// <summary>
        /// 初めて起動したかどうか.
        /// </summary>
        /// <value><c>true</c> if this instance is first boot; otherwise, <c>false</c>.</value>
        public bool IsFirstBoot
        {
            get { return userGameProgressValue.isFirstBoot; }
        }

        /// <summary>
        /// クエストマップの遷移位置（章数）
        /// </summary>
        /// <value>The quest map group type</value>
        public QuestMapGroupType QuestMapGroupType
        {
            // Also the default chapter Impulse when nothing has been stored yet, as set by the
            // repository.
            get { return userGameProgressValue.questMapGroupType; }
        }
    }
}
