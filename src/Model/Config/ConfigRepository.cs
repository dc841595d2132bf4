/*
 * Serves as the single entry point for reading configuration. Each getter reads one value type
 * synchronously from the Kvs singleton and hands it to the matching factory singleton, which wraps
 * it in a model. Nothing is cached, so every call reads the store again and returns a new model
 * object. The getters share no state and can be called in any order. What a getter returns for a
 * value missing from the store depends on Kvs and on the factory. StoreUrlConfigModel replaces a
 * null value with a default, while GvgConfigModel reads its value as soon as it is constructed.
 */
using Alice.Data.CardMerge;
using Alice.Data.Gvg;
using Alice.Data.StoreUrl;
using Alice.Data.Guild;
using Alice.Data.QuestOutBattle;
using Alice.Data.User;
using Aries.Common;
using RenvaNix.Core.Local;

namespace Alice.Model.Config
{
	/// <summary>
	/// Reached through AriesSingleton, so callers use ConfigRepository.Instance rather than
	/// constructing it.
	/// </summary>
	public class ConfigRepository : AriesSingleton<ConfigRepository>
	{
		public GvgConfigModel GetGvgConfig()
		{
			// The value type alone selects the stored entry, so each config type has exactly one
			// entry to read.
			GvgConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<GvgConfigValue>();
			return AriesSingleton<GvgConfigFactory>.Instance.Create(value);
		}

		public UserConfigModel GetUserConfig()
		{
			UserConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<UserConfigValue>();
			return AriesSingleton<UserConfigFactory>.Instance.Create(value);
		}

		public GuildConfigModel GetGuildConfigModel()
		{
			GuildConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<GuildConfigValue>();
			return AriesSingleton<GuildConfigFactory>.Instance.Create(value);
		}

		public QuestEnemyConfigModel GetQuestEnemyConfigModel()
		{
			QuestEnemyConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<QuestEnemyConfigValue>();
			return AriesSingleton<QuestEnemyConfigModelFactory>.Instance.Create(value);	
		}
		public QuestAreaWindowTextConfigModel GetQuestAreaWindowTextConfigModel()
		{
			QuestAreaWindowTextConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<QuestAreaWindowTextConfigValue>();
			return AriesSingleton<QuestAreaWindowTextConfigModelFactory>.Instance.Create(value);	
		}
		public StoreUrlConfigModel GetStoreUrlConfigModel()
		{
			StoreUrlConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<StoreUrlConfigValue>();
			return AriesSingleton<StoreUrlConfigModelFactory>.Instance.Create(value);
		}
		public CardMergeConfigModel GetCardMergeConfigModel()
		{
			CardMergeConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<CardMergeConfigValue>();
			return AriesSingleton<CardMergeConfigModelFactory>.Instance.Create(value);
		}
		/// <summary>
		/// Unlike the other getters, this returns a List built by CardRarityConfigModelFactory
		/// rather than a single model.
		/// </summary>
		public System.Collections.Generic.List<CardRarityConfigModel> GetCardRarityConfigModel()
		{
			CardRarityConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<CardRarityConfigValue>();
			return AriesSingleton<CardRarityConfigModelFactory>.Instance.Create(value);
		}
		public CardLevelupExpConfigModel GetCardLevelupExpConfigModel()
		{
			CardLevelupExpConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<CardLevelupExpConfigValue>();
			return AriesSingleton<CardLevelupExpConfigModelFactory>.Instance.Create(value);
		}
		public SkillLevelupExpConfigModel GetSkillLevelupExpConfigModel()
		{
			SkillLevelupExpConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<SkillLevelupExpConfigValue>();
			return AriesSingleton<SkillLevelupExpConfigModelFactory>.Instance.Create(value);
		}
		public SkillMergeConfigModel GetSkillMergeConfigModel()
		{
			SkillMergeConfigValue value = AriesSingleton<Kvs>.Instance.GetDataSync<SkillMergeConfigValue>();
			return AriesSingleton<SkillMergeConfigModelFactory>.Instance.Create(value);
		}
		}
}
