/*
 * Holds one quest stage master row, tied to an area by questAreaMstId and to a boss by
 * questBossEnemyMstId. Besides stamina or item cost, time and power limits, it carries an object
 * reward with exp and money, background image, effect and particle settings, and music for normal
 * and boss waves.
 */
using System;

using RenvaNix.Core.Local;

namespace Alice.Data.Mst
{
	public class QuestStageMstRecord : CachedRecordBase
	{
		public int questStageMstId { get; set; }
		public int questAreaMstId { get; set; }
		public string name { get; set; }
		public string description { get; set; }
		public int level { get; set; }
		public int useStamina { get; set; }
		public int useItemMstId { get; set; }
		public int limitSecond { get; set; }
		public int limitTotalPower { get; set; }
		public int questBossEnemyMstId { get; set; }
		/// <summary>
		/// objectType, objectId and num together describe one object and its count, in the same
		/// shape as mission and medal trade rows.
		/// </summary>
		public int objectType { get; set; }
		public int objectId { get; set; }
		public int num { get; set; }
		public int exp { get; set; }
		public int money { get; set; }
		public int continueCount { get; set; }
		public string backgroundImageResourceName { get; set; }
		public string backgroundEffectResourceName { get; set; }
		public int backgroundGroundParticleType { get; set; }
		public int backgroundParticleTypeA { get; set; }
		public int backgroundParticleTypeB { get; set; }
		/// <summary>
		/// Each wave kind names its music by a sheet name plus a queue name, so normal and boss
		/// waves each use two fields.
		/// </summary>
		public string normalWaveBgmQueueSheetName { get; set; }
		public string normalWaveBgmQueueName { get; set; }
		public string bossWaveBgmQueueSheetName { get; set; }
		public string bossWaveBgmQueueName { get; set; }
		public DateTime createdTime { get; set; }
	}
}
