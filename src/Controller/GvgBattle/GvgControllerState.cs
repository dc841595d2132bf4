namespace Alice.Controller.GvgBattle
{
    /// <summary>
    /// ギルド戦の状態の定義
    /// </summary>
    public enum GvgControllerState
    {
        /// <summary> 待機状態 </summary>
        Default,
        /// <summary> 初期化状態 </summary>
        Init,
        /// <summary> フィールドバトル状態 </summary>
        Field,
        /// <summary> ユニークスキル状態 </summary>
        Siege,
        /// <summary>
        /// リカバリー時の状態
        /// </summary>
        Recovery,
        /// <summary> リザルト状態 </summary>
        Result,
    }
}
