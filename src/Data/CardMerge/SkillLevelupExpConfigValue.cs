using System;
using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
	/// <summary>
	/// スキル経験値
	/// </summary>
	[Serializable]
	public class SkillLevelupExpConfigValue : StoredValueBase
	{
		/// <summary>
		/// 経験値発生
		/// </summary>
		public int[] levelupExp;
	}
}
