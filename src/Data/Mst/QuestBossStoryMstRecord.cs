/*
 * Holds one boss story line for a stage and wave, ordered by storyNo. It carries the text, a view
 * time, a thumbnail position and resource, an asset bundle, and a voice queue sheet and name.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestBossStoryMstRecord : CachedRecordBase
	{
		public int questBossStoryMstId { get; set; }

		public int questStageMstId { get; set; }

		public int questWaveMstId { get; set; }

		public int storyNo { get; set; }

		public string storyText { get; set; }

		public int storyViewTime { get; set; }

		public int thumbPosition { get; set; }

		public string thumbResourceName { get; set; }

		public string assetBundleName { get; set; }

		public string voiceQueueSheet { get; set; }

		public string voiceQueueName { get; set; }

		public DateTime createdTime { get; set; }
	}
}
