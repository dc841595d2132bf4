namespace Alice.Model.Bbs
{
    /// <summary>
    /// 返信の削除区分
    /// </summary>
    public enum BbsReplyDeleteFlag
    {
        /// <summary>
        /// 0 means not deleted; the other two values say who deleted the reply.
        /// </summary>
        NotDelete = 0,      // 未削除
        DeleteByUser = 1,   // ユーザー削除
        DeleteByAdmin = 2,  // 運営削除
    }
}
