namespace Alice.Controller.GvgBattle.GvgBattleFsm
{
    /// <summary>
    /// 公会戦の状態
    /// </summary>
    public enum GvgBattleState
    {
        /// <summary> 初期化状態 </summary>
        Initialize = 0,

        /// <summary> ゲーム開始前 </summary>
        BeforeStart = 1,

        /// <summary> 戦闘開始待機 </summary>
        ReadyStart = 2,

        /// <summary> スタート演出 </summary>
        StartDrama = 3,

        /// <summary> バトル中 </summary>
        Battle = 4,
        
        /// <summary> リカバリス状態 </summary>
        Recovery = 5,

        /// <summary> 動く必殺技（戦闘） </summary>
        Siege = 6,

        /// <summary> リザルト状態 </summary>
        Result = 7,

        /// <summary> ワンクッション </summary>
        Finish = 8,
    }
}
