/*
 * Holds one tutorial story line: a type and objectId pair, a storyNo, the text, character and
 * emotion types, a voice name and an int isStop flag.
 */
using SQLite4Unity3d;
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	[Serializable]
	public class TutorialStoryMstRecord : CachedRecordBase
	{
		public int tutorialStoryMstId { get; set; }

		public int type { get; set; }

		public int objectId { get; set; }

		public int storyNo { get; set; }

		public string storyText { get; set; }

		public int characterType { get; set; }

		public int emotionType { get; set; }

		public string voice { get; set; }

		public int isStop { get; set; }

		public DateTime createdTime { get; set; }
	}
}
