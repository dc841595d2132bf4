using RenvaNix.Core.Local;

namespace Alice.Data.Gacha
{
	/// <summary>
	/// 引いた回数分のマルチガチャのアニメーションのパラメータ
	/// </summary>
	public class MultiGachaAnimationParamRecord
	{
		/// <summary>
		/// One instance per pull of a multi-draw, so the list length matches the number of draws.
		/// </summary>
		public MultiGachaAnimationParamRecord()
		{
		}

		/// <summary>
		/// 拡張されたアニメーションを行うかどうか
		/// </summary>
		public bool isExtraAnimation { get; set; }
		/// <summary>
		/// 降ってくるヘッドを持つアニメーションを行うかどうか
		/// </summary>
		public bool isFallingHeadAnimation { get; set; }
		/// <summary>
		/// 逆から輝くアニメーションを行うかどうか
		/// </summary>
		public bool isReverseAnimation { get; set; }
		/// <summary>
		/// セリフタイプ
		/// </summary>
		public int serifType { get; set; }
	}

	/// <summary>
	/// 一度引いたガチャのアニメーションのパラメータ
	/// </summary>
	public class SingleGachaAnimationParamRecord
	{
		/// <summary>
		/// The single-draw form has no extra or reverse flags, only the SS check.
		/// </summary>
		public SingleGachaAnimationParamRecord()
		{
		}

		/// <summary>
		/// SSランク以上が出てるか
		/// </summary>
		public bool isSS { get; set; }
		/// <summary>
		/// 降ってくるヘッドを持つアニメーションを行うかどうか
		/// </summary>
		public bool isFallingHeadAnimation { get; set; }
		/// <summary>
		/// セリフタイプ
		/// </summary>
		public int serifType { get; set; }
	}
}
