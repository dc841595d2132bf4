using System;
using RenvaNix.Core.Local;
using SQLite4Unity3d;

namespace Alice.Data.Clean
{
	/// ==================================================
	/// # Class CleaningResultData
	/// ==================================================
	[Serializable,Dump,MsgpackTypemap]
	public class CleaningResultData
	{

		#region Field -----

		/// <summary>総AP</summary>
		public int getTotalAp;


		/// <summary>前のAP</summary>
		public int beforeAp;

		/// <summary>前の最大AP</summary>
		public int beforeMaxAp;

		/// <summary>後のAP</summary>
		public int afterAp;

		/// <summary>後の最大AP</summary>
		public int afterMaxAp;

		/// <summary>前のプレイヤーレベル</summary>
		public int beforeLevel;

		/// <summary>後のプレイヤーレベル</summary>
		public int afterLevel;

		/// <summary>前のデッキのカード数</summary>
		public int beforeDeckCardNum;

		/// <summary>後のデッキのカード数</summary>
		public int afterDeckCardNum;

		/// <summary>前のデッキのコスト総数</summary>
		public int beforeDeckCost;

		/// <summary>後のデッキのコスト総数</summary>
		public int afterDeckCost;

		/// <summary> サブデッキの前のカード枚数</summary>
		public int beforeSubDeckCardNum;

		/// <summary> サブデッキの後のカード枚数</summary>
		public int afterSubDeckCardNum;

		/// <summary>総経験値</summary>
		public int getTotalExp;

		/// <summary>合計エネミー撃破数</summary>
		public int getTotalEnemyDown;

		#endregion ------ Field
	}
}
