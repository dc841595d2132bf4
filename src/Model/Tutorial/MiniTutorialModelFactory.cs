using Aries.Common;
using Alice.Data.Tutorial;


namespace Alice.Model.Tutorial
{
    /// <summary>
    /// A singleton factory that pairs the user's mini tutorial data record with the matching
    /// disable message record.
    /// </summary>
    public class MiniTutorialModelFactory : AriesSingleton<MiniTutorialModelFactory>
    {
        /// <summary>
        /// MiniTutorialModelのインスタンスを作成
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="userMiniTutorialDataRecord">User mini tutorial data record.</param>
        /// <param name="userMiniTutorialDisableMessageRecord">User mini tutorial disable message record.</param>
        public MiniTutorialModel Create (UserMiniTutorialDataRecord userMiniTutorialDataRecord, UserMiniTutorialDisableMessageRecord userMiniTutorialDisableMessageRecord) {
            // Either record may be null, and the model is still created in that case.
            return new MiniTutorialModel (userMiniTutorialDataRecord, userMiniTutorialDisableMessageRecord);
        }
    }
}
