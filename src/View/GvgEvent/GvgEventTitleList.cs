/*
 * Fills one title reward row. The name and detail text come from the user title or guild title
 * master data, chosen by the record's object type, and ObjectPartView builds the icon from the
 * same type and id.
 */
using UnityEngine;
using UnityEngine.UI;
using Alice.Data.GvgEvent;
using Alice.Model.User;
using Alice.Model.Guild;
using Alice.View.Common;

namespace Alice.View.GvgEvent
{
    public class GvgEventTitleList : MonoBehaviour
    {
        [SerializeField]
        ObjectPartView objectPartView;

        [SerializeField]
        Text titleName;

        [SerializeField]
        Text titleDetail;

        public void SetView(GvgUltimateRankingRewardMstList record)
        {
            // Other object types leave both texts unchanged; the icon below is still set up for
            // them.
            switch ((Config.ObjectType)record.objectType)
            {
                case Config.ObjectType.typeUserTitle:
                    UserTitleMstModel titleMstModel = Aries.Common.AriesSingleton<UserTitleMstModelRepository>.Instance.GetByUserTitleMstId(record.objectId);
                    titleName.text = titleMstModel.Name;
                    titleDetail.text = titleMstModel.Detail;
                    break;
                case Config.ObjectType.typeGuildTitle:
                    GuildTitleMstModel guildTitleMstModel = Aries.Common.AriesSingleton<GuildTitleMstModelRepository>.Instance.GetByGuildTitleMstId(record.objectId);
                    titleName.text = guildTitleMstModel.Name;
                    titleDetail.text = guildTitleMstModel.Detail;
                    break;
            }
            // The icon is set and instantiated at size M on every call, whatever the type.
            objectPartView.SetData(record.objectType, record.objectId, 0);
            objectPartView.Instantiate(ObjectPartView.ObjectImageSize.M);
        }
    }
}
