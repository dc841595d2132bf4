using System;


namespace Alice.Model.Skill
{
	// spec/03_システム/01_戦闘システム仕様.md の「３・攻撃対象」「３．３　スキル攻撃対象決定ロジック」
	public enum SkillRange
	{
		/// <summary> 設定なし </summary>
		None = 0,

		/// <summary> 単体攻撃 </summary>
		Single = 1,

		/// <summary> 全体攻撃 </summary>
		Multiple = 2,
	}
}
