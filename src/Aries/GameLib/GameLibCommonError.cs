/*
 * Lists the GameLib common error codes in a single enum. Codes 1 to 20 are numbered in sequence.
 * Client-raised codes start at 1000, JSON parsing sits at 2000, and payment-system codes start at
 * 10001. The last two codes, 17219 and 17220, sit just above the highest 172xx value in
 * GameLibPaymentError, which is 17217.
 */
using Aries.Http;

namespace Aries.GameLib
{
	public enum GameLibCommonError
    {
        /// <summary>
        /// Every member has an explicit value, so reordering members keeps their numbers, while
        /// changing a value changes which incoming code it matches.
        /// </summary>
        COMMON_INVALID_PARAMETER = 1,
        COMMON_MISSING_PARAMETER = 2,
        COMMON_APP_VERSION_IS_OLD = 3,
        COMMON_INVALID_SIGNATURE = 4,
        COMMON_INVALID_SERVER_INFO = 5,
        COMMON_INVALID_AUTHORIZATION_HEADER = 6,
        COMMON_INVALID_JSON = 7,
        COMMON_INVALID_HTTP_METHOD = 8,
        COMMON_INVALID_GAMELIB_HEADER = 9,
        COMMON_AUTHORIZE_APP_ERROR = 10,
        COMMON_AUTHORIZE_USER_ERROR = 11,
        COMMON_AUTHORIZE_SERVER_ERROR = 12,
        COMMON_ALREADY_RECIEVED_SAME_REQUEST = 13,
        COMMON_INVALID_USER_STATUS = 14,
        COMMON_NOT_EXIST_USER = 15,
        COMMON_INVALID_BODY_HASH = 16,
        COMMON_INVALID_APPLICATION_STATUS = 17,
        COMMON_NOT_EXIST_APPLICATION = 18,
        COMMON_INTERNAL_SERVER_ERROR = 19,
        COMMON_MIGRATED_DEVICE = 20,

        // クライアント側で発生させたエラーに対しては
        // 区別できるように1000番台にしておく。

        /// <summary>
        /// GameLibの通信系で良くあるネットワークエラーのときに検知される。
        /// </summary>
        COMMON_NETWORK_ERROR = 1000, 

        /// <summary>
        /// リクエストヘッダーの署名にまつわるエラーのとき。
        /// </summary>
        COMMON_OAUTH_SIGNATURE_ERROR = 1001,

        /// <summary>
        /// 秘密鍵がなかったとき。
        /// </summary>
        COMMON_MISSING_OAUTH_PRIVATE_KEY = 1002,

        /// <summary>
        /// JSONのパースエラーが発生した時。
        /// </summary>
        COMMON_JSON_PARSING_ERROR = 2000,


        /* Payment sys */
        /* ----------------------------- */
        COMMON_PAYMENT_INVALID_PARAMETER = 10001,
        COMMON_PAYMENT_MISSION_PARAMETER = 10002,
        COMMON_PAYMENT_API_TOKEN_CHECK_ERROR = 10003,
        COMMON_PAYMENT_INVALID_REGION = 10004,
        COMMON_PAYMENT_INVALID_SCHEME = 10005,
        COMMON_PAYMENT_UNDER_MAINTENANCE = 10006,
        /// <summary>
        /// 10007 closes the payment-system block, and no member in this enum uses a value from
        /// 10008 to 17218.
        /// </summary>
        COMMON_PAYMENT_INACTIVATED_USER = 10007,

        /// <summary>
        /// Purchase 中に呼び出しを行うと発生する可能性があるエラー。
        /// </summary>
        COMMON_PROCESSING_IS_PROGRESS = 17219,

        /// <summary>
        /// クライアント内部のエラー。
        /// </summary>
        COMMON_INTERNAL_CLIENT_ERROR = 17220,
    }
}
