using SQLite4Unity3d;
using RenvaNix.Core.Local;

namespace Alice.Data.GvgBattle
{
	[MsgpackTypemap]
	[Dump]
	public class GvgBattleCardRecord : RecordBase
	{
		/// <summary>
		/// One card of a battle deck with the skill it uses; status is unused and left as sent.
		/// </summary>
		public GvgBattleCardRecord()
		{
		}

		/// <summary>
		/// カードのデータID
		/// </summary>
		[PrimaryKey]
		public int cardDataId { get; set; }

		/// <summary>
		/// カードステータス (不使用)
		/// </summary>
		public int status { get; set; }

		/// <summary>
		/// カードマスタID
		/// </summary>
		public int cardMstId { get; set; }

		/// <summary>
		/// カード名
		/// </summary>
		public string name { get; set; }

		/// <summary>
		/// カードリソース名
		/// </summary>
		public string resourceName { get; set; }

		/// <summary>
		/// 役割タイプ
		/// </summary>
		public int roleType { get; set; }

		/// <summary>
		/// 表示順
		/// </summary>

		public int viewSequence { get; set; }

		/// <summary>
		/// 使用するスキルのマスタID
		/// </summary>
		public int skillMstId { get; set; }

		/// <summary>
		/// 使用するスキルの名称
		/// </summary>
		public string skillName { get; set; }

		/// <summary>
		/// 使用するスキルのリソース名
		/// </summary>
		public string skillResourceName { get; set; }

		/// <summary>
		/// 使用するスキルのレベル
		/// </summary>
		public int skillLevel { get; set; }
	}
}
