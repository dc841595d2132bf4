namespace Alice.Net.Socket.QuestBattle.Response
{
	using System;

	/// <summary>
	/// システム行動制限時間クリア.
	/// </summary>
	[Serializable]
	[Dump]
	public class QuestBattleSystemBattleOuttimeRes
	{
		/// <summary>
		/// 成功したか.
		/// </summary>
		public int status;

	}
}
