/*
 * No member has an explicit value, so each is numbered by position, from FreeRange at 0 to
 * OperationError at 7.
 */
namespace Aries.Http
{
    /// <summary>
    /// どのようなエラーが起こったかのカテゴライズ
    /// </summary>
    public enum TelvonexAPIErrorCategory
    {
        FreeRange,

        LogicalError,

        Polling,

        RecoverableError,

        ClientError,

        ServerError,

        /// <summary>
        /// アカウント重複
        /// </summary>
        AccountRepeatError,

        OperationError,
    }
}
