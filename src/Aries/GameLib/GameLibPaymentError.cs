/*
 * Lists the GameLib payment error codes in blocks of thousands, where the member-name prefix names
 * the feature. For example, 3xxx holds Xuid queries, 4xxx Xuid registration, 7xxx migration
 * verification and 16xxx order queries. Within a block the last digits pick the case, and the
 * xx001 value is often the block's generic error.
 */
namespace Aries.GameLib
{
    public enum GameLibPaymentError
    {
        // 認証機能
        AUTHORIZE_INIT_ERROR = 1001,
        AUTHORIZE_ERROR = 2001,

        // UNIQUE ID 機能
        QUERY_XUID_OVER_MAX_RETRY_COUNT = 3000,
        /// <summary>
        /// The unique-ID block starts at 3000 with the retry-limit case, which puts its generic
        /// error at 3001.
        /// </summary>
        QUERY_XUID_ERROR = 3001,

        REGISTER_XUID_ERROR = 4001,
        REGISTER_XUID_REGISTERED_UUID_XUID = 4002,
        REGISTER_XUID_REGISTERED_UUID = 4003,
        REGISTER_XUID_REGISTERED_AS_OTHER_UUID = 4004,

        REQUEST_MIGRATION_CODE_ERROR = 5001,
        REQUEST_MIGRATION_CODE_CAN_NOT_RENEW = 5002,

        REQUEST_MIGRATION_PASSWORD_ERROR = 6001,
        REQUEST_MIGRATION_PASSWORD_CODE_NOT_EXIST = 6002,

        VERIFY_MIGRATION_ERROR = 7001,
        VERIFY_MIGRATION_CODE_NOT_EXIST = 7002,
        VERIFY_MIGRATION_PASSWORD_NOT_EXIST = 7003,
        VERIFY_MIGRATION_INCORRECT_PASSWORD = 7004,
        VERIFY_MIGRATION_LOCKED = 7005,
        VERIFY_MIGRATION_USER_ACCOUNT_ERROR = 7011,
        VERIFY_MIGRATION_USER_ACCOUNT_PASSWORD = 7012,
        VERIFY_MIGRATION_USER_ACCOUNT_LOCKED = 7013,


        MIGRATION_ERROR = 8001,
        MIGRATION_INCORRECT_TOKEN = 8002,
        MIGRATION_EXPIRED_TOKEN = 8003,
        MIGRATION_USER_LOCKED = 8004,


        /// <summary>
        /// The 8011 and 8021 decades share the 8xxx block with migration codes 8001 to 8004, so the
        /// thousands digit alone does not identify the feature here.
        /// </summary>
        UPDATE_USER_TOKEN_ERROR = 8011,         // /update/user/token/ エラー
        UPDATE_USER_TOKEN_INVALID_USER = 8012,  // /update/user/token/ 引数が不正
        UPDATE_USER_TOKEN_KEY_GEN_FAILED = 8013,      // /update/user/token/ 鍵の生成に失敗したとき
        UPDATE_USER_TOKEN_SAVE_KEYPAIR_FAILED = 8014, // /update/user/token/ キーペアの保存に失敗したとき
        UPDATE_USER_TOKEN_MISSING_UUID = 8015,         // /update/user/token/ ユーザーIDなし
        UPDATE_USER_TOKEN_MISSING_FINGERPRINT = 8016,  // /update/user/token/ フィンガープリントなし

        REGISTER_MIGRATION_ACCOUNT_ERROR = 8021,             // /register/migration/acount/ エラー
        REGISTER_MIGRATION_ACCOUNT_INVALID_ACCOUNT = 8022,   // /register/migration/acount/ 引数が不正

        QUERY_BALANCE_ERROR = 11001,
        QUERY_BALANCE_LIST_ERROR = 12001,
        QUERY_TRANSACTION_HISTORY_ERROR = 13001,

        QUERY_PRODUCT_LIST_ERROR = 15001,
        QUERY_ORDER_PRODUCT_ID_NOT_EXIST = 16001,
        QUERY_ORDER_EXCEEDED_MAX_AMOUNT = 16002,
        QUERY_ORDER_ERROR = 16004,
        /// <summary>
        /// There is no 16003, so this block goes from 16002 straight to 16004.
        /// </summary>
        QUERY_ORDER_EXCEEDED_MAX_GEM_BALAMCE = 16005,
        QUERY_ORDER_REFUSED_IN_CLOSED_APP = 16006,
        QUERY_ORDER_NOT_SUPPORTED_COUNTRY = 16007,

        QUERY_ORDER_EXPIRED_TICKET = 16008,
        QUERY_ORDER_TICKET_OVER_MAX_VALID_DAYS = 16009,

        RESTORE_ORDER_NO_REMAIN_ORDER = 17000,
        /// <summary>
        /// Declaration order differs from value order here: 17211 is listed between 17000 and
        /// 17001.
        /// </summary>
        SUBMIT_INVALID_ORDER = 17211,
        SUBMIT_PRODUCT_ID_IS_NOT_EXIST = 17001, // 商品がマスタデータにない
        SUBMIT_DUPLICATE_PURCHASE_ID = 17002, // ID重複
        SUBMIT_INVALID_RECEIPT = 17003,     // レシート不正
        SUBMIT_RECEIPT_VERIFICATION = 17004, // レシート検証エラー
        SUBMIT_ERROR = 17005,
        SUBMIT_DUMP_INVALID_PURCHASE = 17006, // 存在しない支払い ID
        SUBMIT_FAMILY_DEFFERED = 17007, // ファミリー承認待ち
        /// <summary>
        /// Within 17xxx, the 170xx values are the submit cases, 17100 is the cancel, and the 172xx
        /// values are the store and client cases described in the trailing comments.
        /// </summary>
        SUBMIT_CANCELED = 17100,
        SUBMIT_STORE_TRANSACTION_FAILED = 17200,    // Storeでトランザクションエラーが起こった場合
        SUBMIT_STORE_GET_RECEIPT_FAILED = 17201,    // Storeからのレシートの取得に失敗した場合
        QUERY_PRODUCT_LIST_STORE_LIST_IS_EMPTY = 17202,   // 商品情報が取得できないとき
        QUERY_ORDER_RESTORE_FAILED = 17210, // /query/order におけるリストア中の例外
        SUBMIT_FAILED_IN_DEBUG = 17212, // 実装ミスや原因不明のエラーでクライアント側で回復不能の場合
        SUBMIT_INVALID_PRODUCT_ID = 17213,  // 不正な商品ID

        PAYMENT_NOT_PERMITTED = 17214,
        PAYMENT_INVALID_ARGUMENT = 17215,
        /// <summary>
        /// There is no 17216, so the values jump from 17215 to 17217.
        /// </summary>
        PAYMENT_LOCAL_HISTORY_DB_NOT_FOUND = 17217,	// HistoryDB が見つからなかった

        /// <summary>
        /// From 20001 upward the blocks again start at xx001, and no member uses the ranges 22000
        /// to 25999 or 29000 to 29999.
        /// </summary>
        VERIFY_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY = 20001,
        VERIFY_AGE_ERROR = 20002,

        REGISTER_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY = 21001,
        REGISTER_AGE_ERROR = 21002,

        QUERY_COUNTRY_ERROR = 26001,
        QUERY_COUNTRY_UNKNOWN_COUNTRY = 26002,

        QUERY_DEFAULT_PRODUCT_LIST_ERROR = 27001,

        QUERY_TICKET_STATUS_ERROR = 28001,
        QUERY_TICKET_STATUS_GET_AMENITY_FAILED = 28002,

        QUERY_PURCHASE_ALERT_PRODUCT_ID_NOT_EXIST = 30001,
        QUERY_PURCHASE_ALERT_ERROR = 30002,
        QUERY_PURCHASE_ALERT_REFUSED_IN_CLOSED_APP = 30003,
        QUERY_PURCHASE_ALERT_NOT_SUPPORTED_COUNTRY = 30004,

        UPDATE_PURCHASE_ALERT_SETTING_ERROR = 31001,

        GET_PURCHASE_ALERT_SETTING_ERROR = 32001,
    }
}
