namespace Alice.Data.Mst
{
    /// <summary>
    ///     属性
    /// </summary>
    public enum AttributeType
    {
        /// <summary> 無属性 </summary>
        Void = 0,

        /// <summary> 火属性 </summary>
        Fire = 1,

        /// <summary> 水属性 </summary>
        Water = 2,

        /// <summary> 風属性 </summary>
        Wind = 3
    }
}
