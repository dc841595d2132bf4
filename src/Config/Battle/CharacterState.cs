namespace Alice.Config.Battle
{
    /// <summary>
    /// キャラクターの状態（アニメーションの種類）
    /// </summary>
    public enum CharacterState
    {
        /// <summary> 状態なし </summary>
        None = 0,
        /// <summary> 待機 </summary>
        Idle = 1,
        /// <summary>
        /// Idle1 to Idle3 are variant idle animations. The numbering continues after them, so
        /// inserting a new state shifts nothing only if it is added at the end.
        /// </summary>
        Idle1 = 2,
        Idle2 = 3,
        Idle3 = 4,
        /// <summary>  移動 </summary>
        Walk = 5,
        /// <summary> 移動して攻撃 </summary>
        DashToAttack = 6,
        /// <summary> 戻る </summary>
        GoBack = 7,
        /// <summary> 攻撃 </summary>
        Attack = 8,
        /// <summary> 後攻 </summary>
        BackAttack = 9,
        /// <summary> ダメージ </summary>
        Damage = 10,
        /// <summary> 回復 </summary>
        Recovery = 11,
        /// <summary> スキルアタック </summary>
        Skill = 12,
        /// <summary> サポート </summary>
        Support = 13,
        /// <summary> 死亡 </summary>
        Dead = 14,
        /// <summary> 敵並び </summary>
        FrontGroup = 15,
        /// <summary>
        /// 移動
        /// </summary>
        Run = 16,
    }
}
