using System;
using RenvaNix.Core.Local;

namespace Alice.Data.CardMerge
{
	/// <summary>
	/// スキル
	/// </summary>
	[Serializable]
	public class SkillMergeConfigValue : StoredValueBase
	{
		/// <summary>
		/// 属性ボーナス
		/// </summary>
		public float sameAttr;

		/// <summary>
		/// 名前ボーナス
		/// </summary>
		public float sameName;


		/// <summary>
		/// 属性ボーナスが存在する場合
		/// </summary>
		public float evolBonus;
	}
}
