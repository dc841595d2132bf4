/*
 * Wraps a JSON error payload from the native payment plugin and exposes its code, level, location
 * and a display message. The constructor hands the JSON to PluginObjectBase, and each property
 * reads one key through the base's optInt or optString, passing a fallback value. ErrorMessage
 * builds on the other properties. For warnings it maps specific codes, through the private
 * ErrorCodeType enum, to fixed localized texts. For errors it builds a generic text that carries
 * the numeric code. In every other case, including a warning with no mapped code, it returns the
 * payload's own message.
 */
namespace QuaviNex
{
  public class PaymentError : PluginObjectBase
  {
    /// <summary>
    /// JSON key names read by the properties below; they have to match the keys in the payload
    /// passed to the constructor, or each property falls back to its default.
    /// </summary>
    private const string KEY_ERROR_CODE = "error_code";
    private const string KEY_ERROR_MESSAGE = "error_message";
    private const string KEY_ERROR_LEVEL = "error_level";
    private const string KEY_ERROR_LOCATION = "error_location";

    /// <summary>
    /// The raw JSON goes straight to PluginObjectBase; this class keeps no fields of its own, so
    /// every property reads from that stored payload each time it is accessed.
    /// </summary>
    public PaymentError(string json) : base(json)
    {
    }

#pragma warning disable 162, 414
    /// <summary>
    /// Numeric codes used only to pick warning texts in ErrorMessage. Some values repeat across
    /// groups: COMMON_OAUTH_SIGNATURE_ERROR and AUTHORIZE_INIT_ERROR are both 1001. A cast code
    /// therefore compares equal to every name that shares its value, and a switch can list only one
    /// of those names as a case label.
    /// </summary>
    private enum ErrorCodeType
    {
      // common
      COMMON_INVALID_PARAMETER               = 1,
      COMMON_MISSING_PARAMETER               = 2,
      COMMON_APP_VERSION_IS_OLD              = 3,
      COMMON_INVALID_SIGNATURE               = 4,
      COMMON_INVALID_SERVER_INFO             = 5,
      COMMON_INVALID_AUTHORIZATION_HEADER    = 6,
      COMMON_INVALID_JSON                    = 7,
      COMMON_INVALID_HTTP_METHOD             = 8,
      COMMON_INVALID_GAMELIB_HEADER          = 9,
      COMMON_AUTHORIZE_APP_ERROR             = 10,
      COMMON_AUTHORIZE_USER_ERROR            = 11,
      COMMON_AUTHORIZE_SERVER_ERROR          = 12,
      COMMON_ALREADY_RECIEVED_SAME_REQUEST   = 13,
      COMMON_INVALID_USER_STATUS             = 14,
      COMMON_NOT_EXIST_USER                  = 15,
      COMMON_INVALID_BODY_HASH               = 16,
      COMMON_INVALID_APPLICATION_STATUS      = 17,
      COMMON_NOT_EXIST_APPLICATION           = 18,
      COMMON_INTERNAL_SERVER_ERROR           = 19,
      COMMON_MIGRATED_DEVICE                 = 20,

      /// <summary>
      /// Client-side common codes start at 1000, apart from the 1–20 group above; 1001 here has the
      /// same value as AUTHORIZE_INIT_ERROR further down.
      /// </summary>
      COMMON_NETWORK_ERROR            = 1000,
      COMMON_OAUTH_SIGNATURE_ERROR    = 1001,
      COMMON_MISSING_OAUTH_PRIVATE_KEY = 1002,

      COMMON_JSON_PARSING_ERROR       = 2000,


      //payment
      COMMON_PAYMENT_INVALID_PARAMETER      = 10001,
      COMMON_PAYMENT_MISSION_PARAMETER      = 10002,
      COMMON_PAYMENT_API_TOKEN_CHECK_ERROR  = 10003,
      COMMON_PAYMENT_INVALID_REGION         = 10004,
      COMMON_PAYMENT_INVALID_SCHEME         = 10005,
      COMMON_PAYMENT_UNDER_MAINTENANCE      = 10006,
      COMMON_PAYMENT_INACTIVATED_USER       = 10007,

      /// <summary>
      /// These two codes sit inside the 17xxx submit range but are grouped as common codes;
      /// COMMON_PROCESSING_IS_PROGRESS has its own warning text in ErrorMessage.
      /// </summary>
      COMMON_PROCESSING_IS_PROGRESS        = 17219,
      COMMON_INTERNAL_CLIENT_ERROR         = 17220,

      // Authorize
      AUTHORIZE_INIT_ERROR                  = 1001,

      AUTHORIZE_ERROR                       = 2001,

      // Query X User ID
      QUERY_XUID_OVER_MAX_RETRY_COUNT       = 3000,
      QUERY_XUID_ERROR                      = 3001,


      // Register X User ID
      REGISTER_XUID_ERROR                   = 4001,
      REGISTER_XUID_REGISTERED_UUID_XUID    = 4002,
      REGISTER_XUID_REGISTERED_UUID         = 4003,
      REGISTER_XUID_REGISTERED_AS_OTHER_UUID = 4004,

      // Get migration API code
      REQUEST_MIGRATION_CODE_ERROR          = 5001,
      REQUEST_MIGRATION_CODE_CAN_NOT_RENEW  = 5002,

      // Register migration password
      REQUEST_MIGRATION_PASSWORD_ERROR      = 6001,
      REQUEST_MIGRATION_PASSWORD_CODE_NOT_EXIST = 6002,

      // Verify migration API code
      VERIFY_MIGRATION_ERROR                = 7001,
      VERIFY_MIGRATION_CODE_NOT_EXIST       = 7002,
      VERIFY_MIGRATION_PASSWORD_NOT_EXIST   = 7003,
      VERIFY_MIGRATION_INCORRECT_PASSWORD   = 7004,
      VERIFY_MIGRATION_LOCKED               = 7005,
      VERIFY_MIGRATION_USER_ACCOUNT_ERROR   = 7011,
      VERIFY_MIGRATION_USER_ACCOUNT_PASSWORD = 7012,
      VERIFY_MIGRATION_USER_ACCOUNT_LOCKED   = 7013,

      // Migration
      MIGRATION_ERROR                       = 8001,
      MIGRATION_INCORRECT_TOKEN             = 8002,
      MIGRATION_EXPIRED_TOKEN               = 8003,
      MIGRATION_USER_LOCKED                 = 8004,

      // Update User Token
      UPDATE_USER_TOKEN_ERROR               = 8011,
      UPDATE_USER_TOKEN_INVALID_USER        = 8012,
      UPDATE_USER_TOKEN_KEY_GEN_FAILED      = 8013,
      UPDATE_USER_TOKEN_SAVE_KEYPAIR_FAILED = 8014,
      UPDATE_USER_TOKEN_MISSING_UUID        = 8015,
      UPDATE_USER_TOKEN_MISSING_FINGERPRINT = 8016,

      // Register Migration User Account
      REGISTER_MIGRATION_ACCOUNT_ERROR      = 8021,
      REGISTER_MIGRATION_ACCOUNT_INVALID_ACCOUNT = 8022,

      // Query Balance
      QUERY_BALANCE_ERROR                   = 11001,


      // Query Balance list
      QUERY_BALANCE_LIST_ERROR              = 12001,

      // Query History
      QUERY_TRANSACTION_HISTORY_ERROR       = 13001,

      // Query Products

      QUERY_PRODUCT_LIST_ERROR              = 15001,

      // Query Order

      QUERY_ORDER_PRODUCT_ID_NOT_EXIST      = 16001,
      QUERY_ORDER_EXCEEDED_MAX_AMOUNT       = 16002,
      QUERY_ORDER_ERROR                     = 16004,
      QUERY_ORDER_EXCEEDED_MAX_GEM_BALAMCE  = 16005,
      QUERY_ORDER_REFUSED_IN_CLOSED_APP     = 16006,
      QUERY_ORDER_NOT_SUPPORTED_COUNTRY     = 16007,
      QUERY_ORDER_EXPIRED_TICKET            = 16008,
      QUERY_ORDER_TICKET_OVER_MAX_VALID_DAYS = 16009,


      // Restore Orders
      RESTORE_ORDER_NO_REMAIN_ORDER         = 17000,

      // Notify Submit
      SUBMIT_PRODUCT_ID_IS_NOT_EXIST        = 17001,
      SUBMIT_DUPLICATE_PURCHASE_ID          = 17002,
      SUBMIT_INVALID_RECEIPT                = 17003,
      SUBMIT_RECEIPT_VERIFICATION           = 17004,
      SUBMIT_ERROR                          = 17005,
      SUBMIT_DUMP_INVALID_PURCHASE          = 17006,
      SUBMIT_FAMILY_DEFFERED                = 17007,
      SUBMIT_CANCELED                       = 17100,

      SUBMIT_STORE_TRANSACTION_FAILED       = 17200,
      SUBMIT_STORE_GET_RECEIPT_FAILED       = 17201,

      QUERY_PRODUCT_LIST_STORE_LIST_IS_EMPTY = 17202,

      QUERY_ORDER_RESTORE_FAILED            = 17210,
      SUBMIT_INVALID_ORDER                  = 17211,
      SUBMIT_FAILED_IN_DEBUG                = 17212,
      SUBMIT_INVALID_PRODUCT_ID             = 17213,
      PAYMENT_NOT_PERMITTED                 = 17214,
      PAYMENT_INVALID_ARGUMENT              = 17215,
      PAYMENT_LOCAL_HISTORY_DB_NOT_FOUND    = 17217,

      // Verify Age
      VERIFY_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY    = 20001,
      VERIFY_AGE_ERROR                      = 20002,

      // Register Age
      REGISTER_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY    = 21001,
      REGISTER_AGE_ERROR                     = 21002,

      // Query Country
      QUERY_COUNTRY_ERROR                   = 26001,
      QUERY_COUNTRY_UNKNOWN_COUNTRY         = 26002,

      // Default Product List
      QUERY_DEFAULT_PRODUCT_LIST_ERROR      = 27001,

      // Query Ticket Status
      QUERY_TICKET_STATUS_ERROR             = 28001,
      QUERY_TICKET_STATUS_GET_AMENITY_FAILED = 28002,

      // Query Purchase Alert
      QUERY_PURCHASE_ALERT_PRODUCT_ID_NOT_EXIST = 30001,
      QUERY_PURCHASE_ALERT_ERROR           = 30002,
      QUERY_PURCHASE_ALERT_REFUSED_IN_CLOSED_APP = 30003,
      QUERY_PURCHASE_ALERT_NOT_SUPPORTED_COUNTRY = 30004,

      // Update Purchase Alert Setting
      UPDATE_PURCHASE_ALERT_SETTING_ERROR  = 31001,

      // Get Purchase Alert Setting
      GET_PURCHASE_ALERT_SETTING_ERROR     = 32001,
    }

#pragma warning restore 162, 414

    // MARK: 各種取得系メソッド

    public int ErrorCode
    {
      get
      {
        // Passes 0 as the fallback when the key is absent. 0 is not a member of ErrorCodeType, so
        // such an error matches no warning case in ErrorMessage.
        return this.optInt(KEY_ERROR_CODE, 0);
      }
    }
    public string ErrorMessage
    {
      get
      {
        // Warnings get a fixed text per code. A warning whose code matches none of the three
        // switches leaves this branch and reaches the payload message at the end.
        if (this.ErrorLevel == ErrorLevelType.Warning)
        {
          // The cast does not check the value. An unknown code such as 99999 becomes an unnamed
          // ErrorCodeType value and simply matches no case.
          ErrorCodeType errorCode = (ErrorCodeType)this.ErrorCode;
          // First group: migration-verification and order-query warnings, each with its own
          // specific text.
          switch (errorCode)
          {
            case ErrorCodeType.VERIFY_MIGRATION_CODE_NOT_EXIST:
              return "未登錄繼承碼。";
            case ErrorCodeType.VERIFY_MIGRATION_PASSWORD_NOT_EXIST:
              return "未登錄繼承密碼。";
            case ErrorCodeType.VERIFY_MIGRATION_INCORRECT_PASSWORD:
              return "繼承碼與密碼驗證失敗。";
            case ErrorCodeType.VERIFY_MIGRATION_LOCKED:
              return "繼承碼與密碼的驗證失敗次數抵達規定次數。";
            case ErrorCodeType.VERIFY_MIGRATION_USER_ACCOUNT_PASSWORD:
              return "帳號或是密碼錯誤。";
            case ErrorCodeType.VERIFY_MIGRATION_USER_ACCOUNT_LOCKED:
              return "帳號或是密碼錯誤的次數抵達規定次數。";
            case ErrorCodeType.QUERY_ORDER_EXCEEDED_MAX_AMOUNT:
              return "由於超過付費上限，無法進行購買。";
            case ErrorCodeType.QUERY_ORDER_EXCEEDED_MAX_GEM_BALAMCE:
              return "由於超過寶石餘額，無法進行購買。";
            case ErrorCodeType.QUERY_ORDER_NOT_SUPPORTED_COUNTRY:
              return "不支援此國家或貨幣。";
            case ErrorCodeType.QUERY_ORDER_EXPIRED_TICKET:
              return "由於擁有相同優惠的票券仍為有效狀態，無法進行購買。";
            case ErrorCodeType.QUERY_ORDER_TICKET_OVER_MAX_VALID_DAYS:
              return "由於已超過該票券180日的有效日數，無法進行購買。";
          }

          // Second group: payment maintenance and inactive-user warnings.
          switch (errorCode)
          {
            case ErrorCodeType.COMMON_PAYMENT_UNDER_MAINTENANCE:
              return "系統正在維護中。";
            case ErrorCodeType.COMMON_PAYMENT_INACTIVATED_USER:
              return "此用戶無效。";
          }

          // Remaining common, migration, submit, payment and age warnings.
          // COMMON_INVALID_PARAMETER and COMMON_PAYMENT_INVALID_PARAMETER return identical text,
          // as do COMMON_INVALID_USER_STATUS here and COMMON_PAYMENT_INACTIVATED_USER above.
          switch (errorCode)
          {
            case ErrorCodeType.COMMON_INVALID_PARAMETER:
              return "輸入的引入參數不正確。";
            case ErrorCodeType.COMMON_INVALID_USER_STATUS:
              return "此用戶無效。";
            case ErrorCodeType.COMMON_MIGRATED_DEVICE:
              return "此裝置已繼承過遊戲資料，無法使用。";
            case ErrorCodeType.COMMON_NETWORK_ERROR:
              return "發生連線錯誤。";
            case ErrorCodeType.COMMON_PROCESSING_IS_PROGRESS:
              return "正在處理中。";
            case ErrorCodeType.COMMON_PAYMENT_INVALID_PARAMETER:
              return "輸入的引入參數不正確。";

            case ErrorCodeType.MIGRATION_USER_LOCKED:
              return "繼承功能上鎖中。";
            case ErrorCodeType.REGISTER_MIGRATION_ACCOUNT_INVALID_ACCOUNT:
              return "帳號含有不可使用的字符。";
            case ErrorCodeType.SUBMIT_DUPLICATE_PURCHASE_ID:
              return "已經接收寶石。";
            case ErrorCodeType.SUBMIT_FAMILY_DEFFERED:
              return "該項付費正在等待監護人許可。";
            case ErrorCodeType.SUBMIT_CANCELED:
              return "已取消此項付費。";
            case ErrorCodeType.PAYMENT_NOT_PERMITTED:
              return "無法使用此裝置的付費機能。";
            case ErrorCodeType.VERIFY_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
              return "指定的年齡層與出生年月日不符。 ";
            case ErrorCodeType.REGISTER_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
              return "指定的年齡層與生日不符。";
          }
        }
        else if (this.ErrorLevel == ErrorLevelType.Error)
        {
          // The Error level ignores the payload message and returns a fixed generic text with the
          // numeric code appended. For example, code 16004 yields that text followed by 16004, and
          // a missing code yields it followed by 0.
          return "系統內部發生錯誤。錯誤代碼:" + this.ErrorCode;
        }

        // Reached for any level other than Warning and Error, and for warnings with no mapped
        // code; yields an empty string when error_message is absent.
        return this.optString(KEY_ERROR_MESSAGE, string.Empty);
      }
    }
    public ErrorLevelType ErrorLevel
    {
      get
      {
        // The raw integer is cast without a range check, so an absent key gives level 0, whichever
        // ErrorLevelType value that is.
        return (ErrorLevelType)this.optInt(KEY_ERROR_LEVEL, 0);
      }
    }
    public ErrorLocationType ErrorLocation
    {
      get
      {
        // Same unchecked cast as ErrorLevel, with 0 used when error_location is absent.
        return (ErrorLocationType)this.optInt(KEY_ERROR_LOCATION, 0);
      }
    }
  }
}
