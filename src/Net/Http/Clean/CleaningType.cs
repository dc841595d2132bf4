/*
 * Cleaning kinds numbered 1 to 4. The member names are lowercase, so their string forms are
 * lowercase too.
 */
namespace Alice.Net.Http.Clean
{
    public enum CleaningType
    {
        /// <summary>レベル制</summary>
        level = 1,
        /// <summary>定額制</summary>
        ticket = 2,
        /// <summary>残り時間制</summary>
        remainingTime = 3,
        /// <summary>プレイ制</summary>
        playing = 4
    }
}
