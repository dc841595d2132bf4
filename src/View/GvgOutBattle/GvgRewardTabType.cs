namespace Alice.View.GvgOutBattle
{
	/// <summary> モーダルに対し、表示するタブ  </summary>
	public enum GvgRewardTabType
	{
		/// <summary> ギルドランク報酬 </summary>
		Rank,
		/// <summary> ギルドコンボボーナス </summary>
		Combo,
	}
}
