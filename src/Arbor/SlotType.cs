namespace Arbor
{
	/// <summary>
	/// スロットの種類。
	/// </summary>
	public enum SlotType
	{
		/// <summary>
		/// 入力値。
		/// </summary>
		Input,
		/// <summary>
		/// 出力値。
		/// </summary>
		Output,
	}
}
