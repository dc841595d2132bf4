/*
 * Holds one map story line, ordered by storyNo, with location, character and emotion types, a
 * pridelorMemberMstId and a voice name.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestStoryMstRecord : CachedRecordBase
	{
		public int questStoryMstId { get; set; }

		public int questMapMstId { get; set; }

		public int storyNo { get; set; }

		public string storyText { get; set; }

		public int locationType { get; set; }

		public int characterType { get; set; }

		public int pridelorMemberMstId { get; set; }

		public int emotionType { get; set; }

		public string voice { get; set; }

		public DateTime createdTime { get; set; }
	}
}
