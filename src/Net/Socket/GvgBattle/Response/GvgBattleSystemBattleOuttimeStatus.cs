namespace Alice.Net.Socket.GvgBattle.Response

{
	/// <summary>
    /// GvGSystemBattleOuttimeで返却されるstatus
    /// </summary>
	public enum GvgBattleSystemBattleOuttimeStatus
	{
		/// <summary> 使用不可 </summary>
		Close,
		/// <summary> 使用中 </summary>
		Open,
	}
}
