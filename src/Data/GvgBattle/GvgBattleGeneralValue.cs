using System;
using Boomlagoon.JSON;
using Aries.Chat;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	/// <summary>
	/// Battle-wide settings and timing, stored as one value per type.
	/// </summary>
	[Serializable]
	[Dump]
	[MsgpackTypemap]
	public class GvgBattleGeneralValue : StoredValueBase
	{
		/// <summary>
		/// サーバー時刻
		/// </summary>
		public DateTime time;

		/// <summary>
		/// 核心部分のデータのリビジョン
		/// </summary>
		public int revision;

		/// <summary>
		/// 総力戦開始時刻
		/// </summary>
		public DateTime startTime;

		/// <summary>
		/// 総力戦終了時刻
		/// </summary>
		public DateTime timeLimit;

		/// <summary>
		/// 攻城時間
		/// </summary>
		public int siegeTimeLength;

		/// <summary>
		/// 状況の反映判断に使用するサーバーID
		/// </summary>
		public string reflectorServerId;

		/// <summary>
		/// 総力戦のチャットルームID
		/// </summary>
		public string roomId;

		/// <summary>
		/// 背景タイプ
		/// </summary>
		public int backgroundType;

		/// <summary>
		/// サウンドタイプ
		/// </summary>
		public int soundType;

		/// <summary>
		/// 正解SP回復値
		/// </summary>
		public int rightAnswerRecoverSp;

		/// <summary>
		/// 不正解SP回復値
		/// </summary>
		public int wrongAnswerRecoverSp;

		/// <summary>
		/// チャージ使用SP数
		/// </summary>
		public int chargeUsedSp;

		/// <summary>
		/// 回復使用SP数
		/// </summary>
		public int recoveryUsedSp;

		/// <summary>
		/// 通知済か否か
		/// </summary>
		public bool isNotificationSended;

		/// <summary>
		/// 多重攻撃使用SP数
		/// </summary>
		public int attackMultiUsedSp;

		/// <summary>
		/// 通常攻撃使用SP数
		/// </summary>
		public int attackUsedSp;

		/// <summary>
		/// 並び替え使用SP数
		/// </summary>
		public int partySequenceChangeUsedSp;

		/// <summary>
		/// チャットルーム情報
		/// </summary>
		public ChatRoom chatRoom;
		
		/// <summary>
		/// Only the server time is taken from a situation update; all other fields keep their
		/// earlier values. A null situation throws here.
		/// </summary>
		public void LoadSituation(GvgBattleSituationGeneralData situation)
		{
			time = situation.time;
		}
	}
}
