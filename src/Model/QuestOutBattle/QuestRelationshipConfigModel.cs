/*
 * Wraps a RelationshipConfig and exposes its maximum follower count and maximum block count as
 * read-only integers.
 */
using Alice.Data.QuestOutBattle;

namespace Alice.Model.QuestOutBattle
{
    public class QuestRelationshipConfigModel
    {

        /// <summary>
        /// Kept as given to the constructor; both getters read from it on every access.
        /// </summary>
        private RelationshipConfig felationshipConfig;

        public QuestRelationshipConfigModel( RelationshipConfig felationshipConfig ) {
            this.felationshipConfig = felationshipConfig;
        }


        public int MaxFollowerNum 
        {
            get 
            {
                return felationshipConfig.maxFollowerNum;
            }
        }
        public int MaxBlockNum
        {
            get
            {
                return felationshipConfig.maxBlockNum;
            }
        }
    }
}
