/*
 * Looks up the text shown in a quest area window for a given character and map group. The model
 * wraps the stored config, and GetText searches the per-character entries, then that character's
 * texts. It returns an empty string when either search finds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using Alice.Data.QuestOutBattle;
using Alice.Model.QuestOutBattle;
using Aries.Common;

namespace Alice.Model.Config
{
	public class QuestAreaWindowTextConfigModelFactory : AriesSingleton<QuestAreaWindowTextConfigModelFactory>
	{
		public QuestAreaWindowTextConfigModel Create(QuestAreaWindowTextConfigValue questAreaWindowTextConfigValue)
		{
			return new QuestAreaWindowTextConfigModel(questAreaWindowTextConfigValue);
		}
	}

	public class QuestAreaWindowTextConfigModel
	{
		private QuestAreaWindowTextConfigValue questAreaWindowTextConfigValue;
		
		public QuestAreaWindowTextConfigModel(QuestAreaWindowTextConfigValue questAreaWindowTextConfigValue)
		{
			this.questAreaWindowTextConfigValue = questAreaWindowTextConfigValue;
		}
	
		/// <summary>
		/// Both searches take the first match, so a duplicate character id or map group type
		/// returns only its first entry. The map group enum is compared by its int value.
		/// </summary>
		public string GetText(int characterUniqueId, QuestMapGroupType questMapGroupType)
		{
			var questAreaWindowTexts = new List<QuestAreaWindowCharacterValue>();
			// Copies the stored array into a new list on every call; a null array makes AddRange
			// throw.
			questAreaWindowTexts.AddRange(questAreaWindowTextConfigValue.questAreaWindowTextList);
			QuestAreaWindowCharacterValue characterValue =
				questAreaWindowTexts.FirstOrDefault(value => value.characterUniqueId == characterUniqueId);
			if (characterValue == null)
			{
				return string.Empty;
			}
			QuestAreaWindowTextValue textValue = characterValue.textList.FirstOrDefault(value => value.mapGroupType == (int)questMapGroupType);
			if (textValue == null)
			{
				return string.Empty;
			}
			return textValue.text;
		}
	}
}
