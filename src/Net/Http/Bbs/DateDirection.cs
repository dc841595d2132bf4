/*
 * Post-fetch direction codes from 1 to 4, and a value of 0 matches no member.
 */
namespace Alice.Net.Http.Bbs
{
    public enum DateDirection
    {
        /// <summary>直近投稿</summary>
        Newer = 1,
        /// <summary>直近投稿以前（今のところ、このパターンはない）</summary>
        Older = 2,
        /// <summary>最新３件</summary>
        Newest = 3,
        /// <summary>最古３件（今のところ、このパターンはない）</summary>
        Oldest = 4,
    };
}
