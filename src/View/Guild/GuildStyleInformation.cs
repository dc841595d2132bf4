/*
 * Writes a guild's recruiting preferences as text: the wanted roles, the minimum power, the
 * colosseum join rate and the play style. Power, join rate and style are stored on the guild as
 * indices into lists held by the guild config, and each is looked up there.
 */
using System.Collections.Generic;
using Alice.Model.Config;
using Alice.Model.Guild;
using UnityEngine;
using UnityEngine.UI;

namespace Alice.View.Guild
{
    public class GuildStyleInformation : MonoBehaviour
    {
        [SerializeField]
        private Text subScriptionActionTypeValueText;

        [SerializeField]
        private Text gvgPowerValueText;

        [SerializeField]
        private Text gvgJoinValueText;

        [SerializeField]
        private Text styleValueText;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(GuildModel guildModel)
        {
            SetSubScriptionConfigurationView(guildModel);
        }

        /// <summary>
        /// ギルド希望設定
        /// </summary>
        private void SetSubScriptionConfigurationView(GuildModel guildModel)
        {
            GuildConfigModel configModel = guildModel.GuildConfigModel;

            List<string> roleList = GuildModel.GetTypeTextList(
                guildModel.GuildDataModel.SubscriptionActionType,
                guildModel.GuildConfigModel.SubscriptionActionTypeList);
            int powerType = guildModel.GuildDataModel.SubscriptionPowerType;
            int gvgJoinType = guildModel.GuildDataModel.SubscriptionGvgJoinType;
            int styleType = guildModel.GuildDataModel.SubscriptionStyleType;

            // Role texts are joined with "/", and an empty role list leaves the label empty.
            subScriptionActionTypeValueText.text = string.Join("/", roleList.ToArray());
            // "{0:#,0}" groups thousands, so 150000 shows as "150,000以上" in a culture with a comma
            // separator.
            gvgPowerValueText.text = string.Format(
                "{0:#,0}以上",
                configModel.SubscriptionPowerTypeList[powerType]
            );
            // The stored types are used as zero-based list indices without a range check; a value
            // past the list end throws.
            gvgJoinValueText.text = configModel.SubscriptionGvgJoinTypeList[gvgJoinType];
            styleValueText.text = configModel.SubscriptionStyleTypeList[styleType];
        }
    }
}
