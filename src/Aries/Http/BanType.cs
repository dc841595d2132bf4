/*
 * CannotLogin is bit 0, with value 1, and All has all eight low bits set, giving 255.
 */
namespace Aries.Http
{
    public enum BanType
    {
        // 何もBANしてない
        None = 0,

        // ログインできない
        CannotLogin = 1 << 0,

        // すべてBANされている
        All = 255,
    }
}
