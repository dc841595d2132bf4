/*
 * Decides which story, if any, a quest stage shows for the selected character, using the stage's
 * scenario master rows. ChangeCharacter turns a character data id into a unique id and stores it.
 * Every later query compares that stored id with each row's CharacterUniqueId. It uses the first
 * row for that character when one exists, and otherwise the first row for any other character.
 * QuestStoryType maps the chosen row's scenario type to a story type, and each index property
 * returns that row's index only when the story type fits.
 */
using System.Collections.Generic;
using System.Linq;
using Aries.Common;
using RenvaNix.Util;
using Alice.Model.Character;

namespace Alice.Model.QuestOutBattle
{
	public class QuestScenarioModel
	{
		/// <summary>
		/// Rows come already filtered to one stage and one view type by the factory. List order
		/// decides which row every lookup below picks.
		/// </summary>
		List<AliceQuestScenarioMstModel> aliceQuestScenarioMstModelList;
		List<CharacterModel> characterModelList;
		/// <summary>
		/// Stays 0 until ChangeCharacter receives a positive id, so any query made before that
		/// compares the rows against 0.
		/// </summary>
		int selectedCharacterUniqueId;

		public QuestScenarioModel(QuestViewType viewType, List<AliceQuestScenarioMstModel> aliceQuestScenarioMstModelList, List<CharacterModel> characterModelList)
		{
			this.aliceQuestScenarioMstModelList = aliceQuestScenarioMstModelList;
			this.characterModelList = characterModelList;
		}

		public void ChangeCharacter(int characterDataId)
		{
			// An id of 0 or below leaves the previous selection unchanged.
			if (characterDataId <= 0)
			{
				return;
			}
			// Matches on CharacterDataId but stores CharacterUniqueId. When several characters
			// share a data id, the first in list order wins.
			CharacterModel selectedCharacter = characterModelList
				.Where(model => model.CharacterDataId == characterDataId)
				.FirstOrDefault();
			selectedCharacterUniqueId = selectedCharacter.CharacterUniqueId;
		}

		public bool IsMatchCharacter
		{
			get
			{
				var aliceQuestScenarioMstModel = GetQuestScenarioMstModelAsMatchCharacterUniqueId(selectedCharacterUniqueId);
				return aliceQuestScenarioMstModel != null;
			}
		}

		/// <summary>
		/// Runs the same row test as IsMatchCharacter for any given unique id, and neither reads
		/// nor changes the selection.
		/// </summary>
		public bool IsMatchCharacterForSpecialEffect(int characterUniqueId)
		{
			var aliceQuestScenarioMstModel = GetQuestScenarioMstModelAsMatchCharacterUniqueId(characterUniqueId);
			return aliceQuestScenarioMstModel != null;
		}
		
		public QuestScenarioType GetQuestScenarioTypeWhenNotMatchCharacter()
		{
			// Returns None when the list is empty or when every row belongs to the selected
			// character.
			var aliceQuestScenarioMstModel = GetQuestScenarioMstModelAsNotMatchCharacterUniqueId(selectedCharacterUniqueId);
			if (aliceQuestScenarioMstModel == null)
			{
				return QuestScenarioType.None;
			}
			return aliceQuestScenarioMstModel.ScenarioType;
		}
		
		public List<CharacterMstModel> MatchCharacterMstModelList
		{
			get
			{
				var characterMstModelList = new List<CharacterMstModel>();
				
				// Adds one entry per scenario row in row order, so two rows for one character give
				// two entries. FirstOrDefault adds null for a character the repository has no
				// master model for.
				foreach (var aliceQuestScenarioMstModel in this.aliceQuestScenarioMstModelList)
				{
					var characterMstModel = Aries.Common.AriesSingleton<Alice.Model.Character.CharacterMstModelRepository>.Instance
						.GetListByCharacterUniqueId(aliceQuestScenarioMstModel.CharacterUniqueId)
						.FirstOrDefault();

					characterMstModelList.Add(characterMstModel);
				}
				return characterMstModelList;
			}
		}

		public QuestStoryType QuestStoryType
		{
			get
			{
				// An empty scenario list stops here, before any row is read.
				if (!ExistScenario)
				{
					return QuestStoryType.None;
				}

				var model = GetQuestScenarioMstModelAsMatchCharacterUniqueId(selectedCharacterUniqueId);
				// Example: a CharacterMatch row gives Scenario when the selected character has its
				// own row. Otherwise the first other character's row is used, and CharacterMatch
				// maps to Poem there.
				if (IsMatchCharacter)
				{
					return GetQuestStoryTypeWhenMatchCharacter(model.ScenarioType);
				}
				else
				{
					model = GetQuestScenarioMstModelAsNotMatchCharacterUniqueId(selectedCharacterUniqueId);
					return GetQuestStoryTypeWhenNotMatchCharacter(model.ScenarioType);
				}
			}
		}
		
		/// <summary>
		/// Any scenario type other than the three listed maps to None in both mappings, which also
		/// makes both story indexes 0.
		/// </summary>
		QuestStoryType GetQuestStoryTypeWhenMatchCharacter(QuestScenarioType questScenarioType)
		{
			switch(questScenarioType)
			{
				case QuestScenarioType.Scenario:
					return QuestStoryType.Scenario;
				case QuestScenarioType.Poem:
					return QuestStoryType.Poem;
				case QuestScenarioType.CharacterMatch:
					return QuestStoryType.Scenario;
			}
			return QuestStoryType.None;
		}
		QuestStoryType GetQuestStoryTypeWhenNotMatchCharacter(QuestScenarioType questScenarioType)
		{
			switch(questScenarioType)
			{
				case QuestScenarioType.Scenario:
					return QuestStoryType.Scenario;
				case QuestScenarioType.Poem:
					return QuestStoryType.Poem;
				case QuestScenarioType.CharacterMatch:
					return QuestStoryType.Poem;
			}
			return QuestStoryType.None;
		}
		
		public int ScenarioStoryIndex
		{
			get
			{
				// Chooses the same row that QuestStoryType used: the selected character's row if
				// there is one, otherwise the first row for another character.
				if (this.QuestStoryType != QuestStoryType.Scenario)
				{
					return 0;
				}
				
				var questScenarioMstModel = GetQuestScenarioMstModelAsMatchCharacterUniqueId(selectedCharacterUniqueId);
				if (!IsMatchCharacter)
				{
					questScenarioMstModel = GetQuestScenarioMstModelAsNotMatchCharacterUniqueId(selectedCharacterUniqueId);
				}
				return questScenarioMstModel.MatchQuestStoryIndex;
			}
		}
		
		public int PoemStoryIndex
		{
			get
			{
				// Poem reads OtherQuestStoryIndex, whereas ScenarioStoryIndex reads
				// MatchQuestStoryIndex from the same chosen row.
				if (this.QuestStoryType != QuestStoryType.Poem)
				{
					return 0;
				}
				
				var questScenarioMstModel = GetQuestScenarioMstModelAsMatchCharacterUniqueId(selectedCharacterUniqueId);
				if (!IsMatchCharacter)
				{
					questScenarioMstModel = GetQuestScenarioMstModelAsNotMatchCharacterUniqueId(selectedCharacterUniqueId);
				}
				return questScenarioMstModel.OtherQuestStoryIndex;
			}
		}

		bool ExistScenario
		{
			get
			{
				return !aliceQuestScenarioMstModelList.IsNullOrEmpty();
			}
		}
		
		AliceQuestScenarioMstModel GetQuestScenarioMstModelAsMatchCharacterUniqueId( int characterUniqueId)
		{
			
			// Returns the first row in list order whose character is the given one, or null when
			// there is none.
			return this.aliceQuestScenarioMstModelList
				.Where(item => item.CharacterUniqueId == characterUniqueId)
				.FirstOrDefault();
		}

		AliceQuestScenarioMstModel GetQuestScenarioMstModelAsNotMatchCharacterUniqueId( int characterUniqueId)
		{
			// Returns the first row in list order for any character other than the given one, or
			// null when all rows are for that character.
			return this.aliceQuestScenarioMstModelList
				.Where(item => item.CharacterUniqueId != characterUniqueId)
				.FirstOrDefault();
		}
	}
}
