/*
 * Resolves an enemy kind id to its display name from the stored quest enemy config, through a
 * factory singleton and a private lookup.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.Config
{
	public class QuestEnemyConfigModelFactory : AriesSingleton<QuestEnemyConfigModelFactory>
	{
		public QuestEnemyConfigModel Create(QuestEnemyConfigValue questEnemyConfigValue)
		{
			return new QuestEnemyConfigModel(questEnemyConfigValue);
		}
	}

	public class QuestEnemyConfigModel
	{
		private QuestEnemyConfigValue questEnemyConfigValue;
		
		public QuestEnemyConfigModel(QuestEnemyConfigValue questEnemyConfigValue)
		{
			this.questEnemyConfigValue = questEnemyConfigValue;
		}
		
	
		public string GetKindNameByKindId(int kindId)
		{
			QuestEnemyKind questEnemyKind = GetKindByKindId(kindId);
			// An unknown kind id gives an empty string rather than null.
			if (questEnemyKind == null) return string.Empty;
			return questEnemyKind.kindName;
		}

		/// <summary>
		/// Copies the kind array into a list on every call and returns the first kind whose id
		/// matches, or null. A duplicate id resolves to its first entry.
		/// </summary>
		private QuestEnemyKind GetKindByKindId(int kindId)
		{
			var questEnemyKinds = new List<QuestEnemyKind>();
			questEnemyKinds.AddRange(questEnemyConfigValue.kind);
			return questEnemyKinds.Where(questEnemyKind => questEnemyKind.kindId == kindId).FirstOrDefault();
		}
	}
}
