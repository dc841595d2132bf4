/*
 * Holds the list of UserTitleModel entries offered for selection and answers two questions about
 * it: whether it has any entries, and which entry belongs to a given title master id.
 */
using Aries.Common;
using System.Collections.Generic;
using System.Linq;

namespace Alice.Model.User
{
    public class UserTitleSelectModel
    {
        public UserTitleSelectModel(List<UserTitleModel> userTitleModelList)
        {
            UserTitleModelList = userTitleModelList;
        }

        public List<UserTitleModel> UserTitleModelList { get; private set; }

        public bool ExistsUserTitleModelList
        {
            get
            {
                return UserTitleModelList.Count > 0;
            }
        }

        public UserTitleModel GetUserTitleModelByUserTitleMstId(int userTitleMstId)
        {
            // The match uses the id on each entry's UserTitleMstModel; when nothing matches,
            // FirstOrDefault gives the type's default value.
            return UserTitleModelList.FirstOrDefault(model => model.UserTitleMstModel.UserTitleMstId == userTitleMstId);
        }
    }
}
