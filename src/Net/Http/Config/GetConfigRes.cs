/*
 * MessagePack reply for the config request, with one field per config section plus the user level
 * cap.
 */
using Alice.Data.CardMerge;
using Alice.Data.Chat;
using Alice.Data.Guild;
using Alice.Data.Gvg;
using Alice.Data.QuestOutBattle;
using Alice.Data.StoreUrl;
using Alice.Data.User;
using Alice.Net.Http.Common;
using AG.Net;

namespace Alice.Net.Http.Config
{
	[MsgpackTypemap]
	public class GetConfigRes : AppResBase
	{
		public GvgConfigValue gvgConfig;

		public GvgUltimateConfig gvgUltimateConfig;

		public UserConfigValue userConfig;

		public ChatConfigValue chatConfig;

		public GuildConfigValue guildConfig;

		public QuestEnemyConfigValue questEnemyConfig;

		public QuestAreaWindowTextConfigValue questAreaWindowTextConfig;

		public CardMergeConfigValue cardMergeConfig;

		public CardRarityConfigValue cardRarityConfig;

		public CardLevelupExpConfigValue cardLevelupExpConfig;

		public SkillLevelupExpConfigValue skillLevelupExpConfig;

		public SkillMergeConfigValue skillMergConfig;

		public StoreUrlConfigValue storeUrlConfig;

		/// <summary>
		/// When present, ConfigApi.GetConfig copies its freeLevel into
		/// CleanUiManager.unlimitedMaxRank.
		/// </summary>
		public CleanConfig cleaningConfig;

		/// <summary>
		/// When present, its checkOrder frequency and times go into the AGShop check-order
		/// settings.
		/// </summary>
		public CheckOrderSetting purchaseConfig;

		public int userLevelMax;
	}
}
