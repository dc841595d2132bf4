using System;

namespace Alice.Model.Skill
{
    /// <summary>
    /// Values start at 1, so a default-initialized field holds 0, which matches no member.
    /// </summary>
    [Serializable]
    public enum SkillCategory
    {
        /// <summary> パーティー </summary>
        Front = 1,
        /// <summary> 未使用 </summary>
        None = 2,
        /// <summary> 自動発動 </summary>
        Auto = 3,
        /// <summary> クエスト </summary>
        Quest = 4,
    }
}
