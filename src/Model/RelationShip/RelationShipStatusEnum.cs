namespace Alice.Model.RelationShip
{
	/// <summary>
	/// None is last, so its value is 4 and the default value 0 is Follow, not None.
	/// </summary>
	public enum RelationShipStatusEnum
	{
		/// <summary> フォロー </summary>
		Follow,
		/// <summary> フォローされる </summary>
		Followed,
		/// <summary> フレンド </summary>
		Friend,
		/// <summary> ブロック </summary>
		Block,
		/// <summary> なし </summary>
		None,
	}
}
