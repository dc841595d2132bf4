namespace Alice.View.Bbs.ThreadList
{
    // ※BbsCategory では未使用
    public enum BbsTabViewType
    {
        /// <summary>
        /// Undefined is 0, the default for an unset field; the real tabs run from 1 to 5.
        /// </summary>
        Undefined = 0,

        /// <summary>➀　予約自動建て版（赤）</summary>
        Reserved = 1,
        /// <summary>②　戦略パターン討論版（ピンク）</summary>
        Strategy = 2,
        /// <summary>③　ギルド・ユーザー募集版（縹色）</summary>
        Recruitment = 3,
        /// <summary>④　雑談（深縹）</summary>
        Etc = 4,
        /// <summary>⑤　自身のお気に入り版（淡紅色）</summary>
        Favorite = 5,
    }
}
