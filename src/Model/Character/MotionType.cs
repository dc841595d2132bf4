namespace Alice.Model.Character
{
    /// <summary>
    /// モーションの種類
    /// </summary>
    public enum MotionType
    {
        /// <summary>
        /// 女性
        /// </summary>
        Female = 1,
        /// <summary>
        /// 男性
        /// </summary>
        Male = 2,
        /// <summary>
        /// くるみ割り人形
        /// </summary>
        Nutcracker = 3
    }
}
