/*
 * Wraps a stored game-progress value in a UserGameProgressModel, passing the value on unchanged.
 */
using RenvaNix.Core.Local;
using Aries.Common;

namespace Alice.Model.User
{
    public class UserGameProgressModelFactory : AriesSingleton<UserGameProgressModelFactory>
    {
        public UserGameProgressModel Create(Alice.Data.User.UserGameProgressValue userGameProgressValue)
        {
            return new UserGameProgressModel(userGameProgressValue);
        }
    }
}
