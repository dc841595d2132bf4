namespace Alice.Data.GvgBattle
{
    /// <summary>
    /// GVGバトル内のAI操作モード
    /// </summary>
    public enum AiMode
    {
        /// <summary>
        /// AI　OFF
        /// </summary>
        Off = 0,

        /// <summary>
        /// AI　ON
        /// </summary>
        On,
    }
}
