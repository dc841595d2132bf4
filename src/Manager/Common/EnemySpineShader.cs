namespace Alice.Manager.Common
{
    /// <summary>
    /// Skeleton is 0 and the others follow in order, so inserting a member renumbers the ones after
    /// it.
    /// </summary>
    public enum EnemySpineShader
    {
        /// <summary>
        /// 通常Sプロダクト
        /// </summary>
        Skeleton = 0,
        /// <summary>
        /// ゲストで使用されているプロダクト
        /// </summary>
        SkeletonMask,
        /// <summary>
        /// シンギラリタオブジェクトプロダクト
        /// </summary>
        SkeletonSparkGear,
    }
}
