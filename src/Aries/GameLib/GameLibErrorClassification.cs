/*
 * Turns an integer error code from the QuaviNex payment library into a GameLibErrorModel that
 * holds a category, an instruction string for the player and a reason string. GetPaymentErrorModel
 * first tries the common-error table. Only when that returns null does it use the payment-specific
 * table, which never returns null because unmatched codes fall back to ServerError. The two tables
 * cast the same int to different enums, GameLibCommonError and GameLibPaymentError. The payment
 * path gets its reason from a separate lookup switch keyed on the same enum. All members are
 * static and keep no state between calls.
 */
namespace Aries.GameLib
{
	public static class GameLibErrorClassification
	{
		/// <summary>
		/// Instruction texts for the player. One text can serve several categories: FATAL_ERROR is
		/// used for both ClientError and ServerError. Callers that must tell these apart should
		/// branch on the category, not on the text.
		/// </summary>
		public const string VALIDATION_ERROR = "輸入數值錯誤";
		public const string IMPL_ERROR = "安裝錯誤";
		public const string OLD_VERSION_APP_ERROR = "請更新遊戲版本。";
		public const string FATAL_ERROR = "系統內部發生錯誤。";
		public const string RETRIABLE = "遊戲伺服器未完成處理。再次嘗試";
		public const string WAIT = "您已在5分鐘以內傳送過相同要求";
		public const string INVALID_USER = "由於您的APP存在問題，無法使用付費功能。";
		public const string REBOOT = "初始化失敗。再次啟動";
		public const string RESET_AUTH = "此用戶已使用其他裝置繼承紀錄。要以新用戶身分開始遊戲嗎？";
		public const string NETWORK_ERROR = "連線錯誤";
		public const string INVALID_REGION = "您在遊戲服務範圍外的地區。";
		/// <summary>
		/// MAINTENANCE is also used as the reason in the maintenance case, so for that code the
		/// instruction and reason fields hold the same string.
		/// </summary>
		public const string MAINTENANCE = "系統維護中。";
		public const string REINSTALL = "需要重新安裝。";
		public const string EXPIRE_TOKEN = "已超過有效期限。";
		public const string LOGIN_ERROR = "目前無法開啟遊戲。非常抱歉，請您等到可以進行遊戲後再次啟動遊戲。。";

		/// <summary>
		/// Never returns null: a code missing from both tables still yields a ServerError model
		/// with FATAL_ERROR. For example, a code equal to GameLibCommonError.COMMON_NETWORK_ERROR
		/// comes back as Retriable with NETWORK_ERROR. A code matching no member of either enum
		/// gets ServerError, FATAL_ERROR and the generic system-error reason.
		/// </summary>
		public static GameLibErrorModel GetPaymentErrorModel(int errorCode)
		{
			// The common table is checked first, so any code that matches a common case never
			// reaches the payment table. A null here is the only signal that the code is not a
			// common error.
			var errorModel = getPaymentCommonErrorModel(errorCode);
			if (errorModel != null)
				return errorModel;
			return getPaymentErrorModel(errorCode);
		}

		/// <summary>
		/// The model is created and getError is called before the code is known to match. When no
		/// case matches, the model is dropped and null is returned, so the getError call is made
		/// twice for every payment-specific code.
		/// </summary>
		private static GameLibErrorModel getPaymentCommonErrorModel(int errorCode)
		{
			var model = new GameLibErrorModel();
			model.system = GameLibSystem.Payment;
			// The raw error from QuaviNex.Payment.getError is kept alongside the
			// classification, so callers can still reach library details that the category and
			// text leave out.
			model.paymentError = QuaviNex.Payment.getError(errorCode);

			// Casting an int to an enum never throws in C#. A value that is not a defined member
			// simply matches no case and falls through to the null return.
			switch ((GameLibCommonError)errorCode) {
				case GameLibCommonError.COMMON_INVALID_PARAMETER:
					model.category = GameLibErrorCategory.ValidationError;
					model.instruction = VALIDATION_ERROR;
					model.reason = "引入參數為API不接受的類型或是範圍外的數值。";
					return model;

				case GameLibCommonError.COMMON_MISSING_PARAMETER:
					model.category = GameLibErrorCategory.ImplError;
					model.instruction = IMPL_ERROR;
					model.reason = "缺少必要的引入參數。";
					return model;

				case GameLibCommonError.COMMON_APP_VERSION_IS_OLD:
					model.category = GameLibErrorCategory.OldVersionAppError;
					model.instruction = OLD_VERSION_APP_ERROR;
					model.reason = "遊戲版本為舊版本，需要進行更新。";
					return model;

				// Malformed-request errors (signature, server info, headers, JSON, HTTP method,
				// body hash) are all ClientError with the generic FATAL_ERROR instruction. Only
				// the reason text says which check failed.
				case GameLibCommonError.COMMON_INVALID_SIGNATURE:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "signature值不正確。";
					return model;

				case GameLibCommonError.COMMON_INVALID_SERVER_INFO:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "$_SERVER值不正確。";
					return model;

				case GameLibCommonError.COMMON_INVALID_AUTHORIZATION_HEADER:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "Authorization header不正確。";
					return model;

				case GameLibCommonError.COMMON_INVALID_JSON:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "json的格式不正確。";
					return model;

				case GameLibCommonError.COMMON_INVALID_HTTP_METHOD:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "API不接受的HTTP method。";
					return model;

				case GameLibCommonError.COMMON_INVALID_GAMELIB_HEADER:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "X-GAMELIB-HEADER不正確。";
					return model;

				// The three authorization connection failures are Retriable, which tells callers
				// that sending the same request again may succeed. This differs from the
				// ClientError cases above, where retrying would hit the same check.
				case GameLibCommonError.COMMON_AUTHORIZE_APP_ERROR:
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = RETRIABLE;
					model.reason = "認證Application時發生連線錯誤。";
					return model;

				case GameLibCommonError.COMMON_AUTHORIZE_USER_ERROR:
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = RETRIABLE;
					model.reason = "認證User時發生連線錯誤。";
					return model;

				case GameLibCommonError.COMMON_AUTHORIZE_SERVER_ERROR:
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = RETRIABLE;
					model.reason = "認證Server時發生連線錯誤。";
					return model;

				// Wait is a category of its own for a duplicate request. The instruction and
				// reason both carry the same waiting-window text, so the caller should hold off
				// rather than resend at once.
				case GameLibCommonError.COMMON_ALREADY_RECIEVED_SAME_REQUEST:
					model.category = GameLibErrorCategory.Wait;
					model.instruction = WAIT;
					model.reason = "您已在5分鐘以內傳送過相同要求。";
					return model;

				case GameLibCommonError.COMMON_INVALID_USER_STATUS:
					model.category = GameLibErrorCategory.InvalidUser;
					model.instruction = INVALID_USER;
					model.reason = "無效用戶。";
					return model;

				// A user missing on the server maps to Reboot, prompting a restart, instead of to
				// a fatal error.
				case GameLibCommonError.COMMON_NOT_EXIST_USER:
					model.category = GameLibErrorCategory.Reboot;
					model.instruction = REBOOT;
					model.reason = "此用戶不存在。";
					return model;

				case GameLibCommonError.COMMON_INVALID_BODY_HASH:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "body hash值不正確。";
					return model;

				// The application-status and missing-application cases are the only common cases
				// in ServerError. They share FATAL_ERROR with the ClientError cases, so only the
				// category separates them.
				case GameLibCommonError.COMMON_INVALID_APPLICATION_STATUS:
					model.category = GameLibErrorCategory.ServerError;
					model.instruction = FATAL_ERROR;
					model.reason = "無效的APP。";
					return model;

				case GameLibCommonError.COMMON_NOT_EXIST_APPLICATION:
					model.category = GameLibErrorCategory.ServerError;
					model.instruction = FATAL_ERROR;
					model.reason = "APP不存在。";
					return model;

				// COMMON_INTERNAL_SERVER_ERROR is classified as Retriable with RETRIABLE, not as
				// ServerError. Callers will treat it as worth another attempt.
				case GameLibCommonError.COMMON_INTERNAL_SERVER_ERROR:
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = RETRIABLE;
					model.reason = "內部設定不正確。";
					return model;

				// A device whose record has moved to another device maps to ResetAuth. Its
				// instruction asks whether to start again as a new user.
				case GameLibCommonError.COMMON_MIGRATED_DEVICE:
					model.category = GameLibErrorCategory.ResetAuth;
					model.instruction = RESET_AUTH;
					model.reason = "已繼承紀錄的裝置。";
					return model;

				// The PAYMENT_ parameter cases use the same category and instruction as the
				// generic parameter cases above. Only the enum value, and a small difference in
				// the reason wording, set them apart.
				case GameLibCommonError.COMMON_PAYMENT_INVALID_PARAMETER:
					model.category = GameLibErrorCategory.ValidationError;
					model.instruction = VALIDATION_ERROR;
					model.reason = "引入參數為API不接受的類型或是範圍外數值";
					return model;

				case GameLibCommonError.COMMON_PAYMENT_MISSION_PARAMETER:
					model.category = GameLibErrorCategory.ImplError;
					model.instruction = IMPL_ERROR;
					model.reason = "缺少必要的引入參數。";
					return model;

				case GameLibCommonError.COMMON_PAYMENT_API_TOKEN_CHECK_ERROR:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "Payment API Token確認時被判定為錯誤。";
					return model;

				// RegionOutOfService is also reached from the payment table, for the two
				// not-supported-country codes, and both paths use INVALID_REGION as the
				// instruction.
				case GameLibCommonError.COMMON_PAYMENT_INVALID_REGION:
					model.category = GameLibErrorCategory.RegionOutOfService;
					model.instruction = INVALID_REGION;
					model.reason = "來自服務提供地區外的連線。";
					return model;

				case GameLibCommonError.COMMON_PAYMENT_INVALID_SCHEME:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "此URI scheme不被接受。";
					return model;

				// The reason reuses the MAINTENANCE constant, so a change to that constant changes
				// both fields of this model at once.
				case GameLibCommonError.COMMON_PAYMENT_UNDER_MAINTENANCE:
					model.category = GameLibErrorCategory.Maintenance;
					model.instruction = MAINTENANCE;
					model.reason = MAINTENANCE;
					return model;

				case GameLibCommonError.COMMON_PAYMENT_INACTIVATED_USER:
					model.category = GameLibErrorCategory.InvalidUser;
					model.instruction = INVALID_USER;
					model.reason = "無效用戶。";
					return model;

				// This is the only Retriable case in either table whose instruction is
				// NETWORK_ERROR instead of RETRIABLE. Code that compares instruction strings to
				// detect retries will miss it, while checking the category catches it.
				case GameLibCommonError.COMMON_NETWORK_ERROR:
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = NETWORK_ERROR;
					model.reason = "發生連線錯誤";
					return model;

				case GameLibCommonError.COMMON_OAUTH_SIGNATURE_ERROR:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "發現不正確的OAuth署名（signature）";
					return model;

				// A missing OAuth private key is ImplError. The reason text links it to a device
				// state after an iOS restore, not to the request itself.
				case GameLibCommonError.COMMON_MISSING_OAUTH_PRIVATE_KEY:
					model.category = GameLibErrorCategory.ImplError;
					model.instruction = IMPL_ERROR;
					model.reason = "沒有認證OAuth用的秘密鑰匙（平常是iOS復元後的狀態）";
					return model;

				// The in-progress case maps to Reboot, the same as a missing user, so the player
				// is asked to restart and not to retry at once.
				case GameLibCommonError.COMMON_PROCESSING_IS_PROGRESS:
					model.category = GameLibErrorCategory.Reboot;
					model.instruction = REBOOT;
					model.reason = "處理中。。";
					return model;

				case GameLibCommonError.COMMON_INTERNAL_CLIENT_ERROR:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "裝置內部設定不正確。";
					return model;

				case GameLibCommonError.COMMON_JSON_PARSING_ERROR:
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					model.reason = "JSON.parse的回應失敗";
					return model;
			}
			// A null return tells GetPaymentErrorModel to fall through to the payment-specific
			// classification.
			return null;
		}

		/// <summary>
		/// The reason is set before the switch, so every branch, including the default after it,
		/// carries the text from getGameLibPaymentErrorReason. Each case label group sets only the
		/// category and instruction. getError is called here again, independently of the call in
		/// the common path.
		/// </summary>
		private static GameLibErrorModel getPaymentErrorModel(int errorCode)
		{
			var model = new GameLibErrorModel();
			model.system = GameLibSystem.Payment;
			model.reason = getGameLibPaymentErrorReason(errorCode);
			model.paymentError = QuaviNex.Payment.getError(errorCode);

			switch ((GameLibPaymentError)errorCode) {
				// system error
				case GameLibPaymentError.MIGRATION_ERROR:
				case GameLibPaymentError.UPDATE_USER_TOKEN_ERROR:
				case GameLibPaymentError.UPDATE_USER_TOKEN_INVALID_USER:
				case GameLibPaymentError.UPDATE_USER_TOKEN_KEY_GEN_FAILED:
				case GameLibPaymentError.UPDATE_USER_TOKEN_SAVE_KEYPAIR_FAILED:
				case GameLibPaymentError.REGISTER_MIGRATION_ACCOUNT_ERROR:
				case GameLibPaymentError.REGISTER_MIGRATION_ACCOUNT_INVALID_ACCOUNT:
				case GameLibPaymentError.QUERY_PRODUCT_LIST_STORE_LIST_IS_EMPTY:
				case GameLibPaymentError.QUERY_ORDER_RESTORE_FAILED:
				case GameLibPaymentError.SUBMIT_INVALID_ORDER:
				case GameLibPaymentError.VERIFY_MIGRATION_ERROR:
				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_ERROR:
				case GameLibPaymentError.QUERY_ORDER_ERROR:
				case GameLibPaymentError.SUBMIT_DUPLICATE_PURCHASE_ID:
				case GameLibPaymentError.SUBMIT_ERROR:
				case GameLibPaymentError.QUERY_PURCHASE_ALERT_ERROR:
				case GameLibPaymentError.QUERY_PURCHASE_ALERT_REFUSED_IN_CLOSED_APP:
				case GameLibPaymentError.QUERY_XUID_OVER_MAX_RETRY_COUNT:
				case GameLibPaymentError.QUERY_XUID_ERROR:
				case GameLibPaymentError.REQUEST_MIGRATION_CODE_ERROR:
				case GameLibPaymentError.REQUEST_MIGRATION_CODE_CAN_NOT_RENEW:
				case GameLibPaymentError.REQUEST_MIGRATION_PASSWORD_CODE_NOT_EXIST:
				case GameLibPaymentError.VERIFY_AGE_ERROR:
				case GameLibPaymentError.REGISTER_AGE_ERROR:
				case GameLibPaymentError.QUERY_COUNTRY_ERROR:
				case GameLibPaymentError.QUERY_COUNTRY_UNKNOWN_COUNTRY:
				case GameLibPaymentError.QUERY_TICKET_STATUS_ERROR:
				case GameLibPaymentError.QUERY_TICKET_STATUS_GET_AMENITY_FAILED:
				case GameLibPaymentError.QUERY_BALANCE_ERROR:
				case GameLibPaymentError.QUERY_BALANCE_LIST_ERROR:
				case GameLibPaymentError.QUERY_TRANSACTION_HISTORY_ERROR:
				case GameLibPaymentError.QUERY_PRODUCT_LIST_ERROR:
				case GameLibPaymentError.QUERY_DEFAULT_PRODUCT_LIST_ERROR:
				case GameLibPaymentError.UPDATE_PURCHASE_ALERT_SETTING_ERROR:
				case GameLibPaymentError.GET_PURCHASE_ALERT_SETTING_ERROR:
					// This group produces exactly the model that an unmatched code gets from the
					// default after the switch: ServerError, FATAL_ERROR, and the reason set
					// earlier. Moving a code into or out of this list does not change its result.
					model.category = GameLibErrorCategory.ServerError;
					model.instruction = FATAL_ERROR;
					return model;

				// fatal error
				case GameLibPaymentError.PAYMENT_INVALID_ARGUMENT:
				case GameLibPaymentError.PAYMENT_LOCAL_HISTORY_DB_NOT_FOUND:
				case GameLibPaymentError.VERIFY_MIGRATION_CODE_NOT_EXIST:
				case GameLibPaymentError.SUBMIT_INVALID_RECEIPT:
				case GameLibPaymentError.SUBMIT_RECEIPT_VERIFICATION:
				case GameLibPaymentError.AUTHORIZE_INIT_ERROR:
				case GameLibPaymentError.AUTHORIZE_ERROR:
					// Client-side failures in payment, such as receipt checks, local history DB
					// and authorization, are ClientError. They share the FATAL_ERROR instruction
					// with the server group above.
					model.category = GameLibErrorCategory.ClientError;
					model.instruction = FATAL_ERROR;
					return model;

				// implement error
				case GameLibPaymentError.SUBMIT_FAILED_IN_DEBUG:
				case GameLibPaymentError.SUBMIT_INVALID_PRODUCT_ID:
				case GameLibPaymentError.QUERY_ORDER_PRODUCT_ID_NOT_EXIST:
				case GameLibPaymentError.QUERY_ORDER_EXCEEDED_MAX_AMOUNT:
				case GameLibPaymentError.QUERY_ORDER_EXCEEDED_MAX_GEM_BALAMCE:
				case GameLibPaymentError.QUERY_ORDER_REFUSED_IN_CLOSED_APP:
				case GameLibPaymentError.QUERY_ORDER_EXPIRED_TICKET:
				case GameLibPaymentError.QUERY_ORDER_TICKET_OVER_MAX_VALID_DAYS:
				case GameLibPaymentError.RESTORE_ORDER_NO_REMAIN_ORDER:
				case GameLibPaymentError.SUBMIT_PRODUCT_ID_IS_NOT_EXIST:
				case GameLibPaymentError.QUERY_PURCHASE_ALERT_PRODUCT_ID_NOT_EXIST:
					// Codes caused by how the game calls the library, such as unknown product IDs,
					// purchase limits, closed apps and ticket rules, are ImplError with
					// IMPL_ERROR.
					model.category = GameLibErrorCategory.ImplError;
					model.instruction = IMPL_ERROR;
					return model;

				// validate error
				case GameLibPaymentError.VERIFY_MIGRATION_PASSWORD_NOT_EXIST:
				case GameLibPaymentError.VERIFY_MIGRATION_INCORRECT_PASSWORD:
				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_PASSWORD:
				case GameLibPaymentError.VERIFY_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
				case GameLibPaymentError.REGISTER_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
					// Password and age-group mismatches are ValidationError, meaning the player's
					// input was rejected and can be entered again.
					model.category = GameLibErrorCategory.ValidationError;
					model.instruction = VALIDATION_ERROR;
					return model;

				// retriable error
				case GameLibPaymentError.SUBMIT_STORE_TRANSACTION_FAILED:
				case GameLibPaymentError.PAYMENT_NOT_PERMITTED:
				case GameLibPaymentError.SUBMIT_DUMP_INVALID_PURCHASE:
				case GameLibPaymentError.SUBMIT_FAMILY_DEFFERED:
				case GameLibPaymentError.REQUEST_MIGRATION_PASSWORD_ERROR:
				case GameLibPaymentError.SUBMIT_CANCELED:
					// Store failures, permission limits, family approval waits and user
					// cancellation are all Retriable with RETRIABLE. A cancelled purchase is
					// therefore shown as a retry prompt, not as an error.
					model.category = GameLibErrorCategory.Retriable;
					model.instruction = RETRIABLE;
					return model;

				// reinstall error
				case GameLibPaymentError.UPDATE_USER_TOKEN_MISSING_UUID:
				case GameLibPaymentError.UPDATE_USER_TOKEN_MISSING_FINGERPRINT:
				case GameLibPaymentError.REGISTER_XUID_ERROR:
				case GameLibPaymentError.REGISTER_XUID_REGISTERED_UUID_XUID:
				case GameLibPaymentError.REGISTER_XUID_REGISTERED_UUID:
				case GameLibPaymentError.REGISTER_XUID_REGISTERED_AS_OTHER_UUID:
					// Missing UUID or fingerprint and every x_uid registration conflict map to
					// Reinstall with REINSTALL.
					model.category = GameLibErrorCategory.Reinstall;
					model.instruction = REINSTALL;
					return model;

				// expire token
				case GameLibPaymentError.MIGRATION_INCORRECT_TOKEN:
				case GameLibPaymentError.MIGRATION_EXPIRED_TOKEN:
				case GameLibPaymentError.MIGRATION_USER_LOCKED:
				case GameLibPaymentError.VERIFY_MIGRATION_LOCKED:
				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_LOCKED:
					// ExpireToken covers incorrect and expired migration tokens and also the
					// locked-account cases. All of them show the EXPIRE_TOKEN text, even when the
					// reason text describes a lock.
					model.category = GameLibErrorCategory.ExpireToken;
					model.instruction = EXPIRE_TOKEN;
					return model;
				
				// region out of service error
				case GameLibPaymentError.QUERY_ORDER_NOT_SUPPORTED_COUNTRY:
				case GameLibPaymentError.QUERY_PURCHASE_ALERT_NOT_SUPPORTED_COUNTRY:
					// Both not-supported-country codes use the same category and instruction as
					// the common invalid-region case.
					model.category = GameLibErrorCategory.RegionOutOfService;
					model.instruction = INVALID_REGION;
					return model;
			}
			// Any code that matches no case above, including values that are not enum members,
			// defaults to ServerError with FATAL_ERROR. This keeps the method from returning null.
			model.category = GameLibErrorCategory.ServerError;
			model.instruction = FATAL_ERROR;
			return model;
		}


		/// <summary>
		/// Returns a fixed reason string for each payment error code. Codes with no case get the
		/// generic system-error text, so the result is never null. Only getPaymentErrorModel calls
		/// it, and it runs before that method's classification switch.
		/// </summary>
		private static string getGameLibPaymentErrorReason(int errorCode)
		{
			// The int is cast to GameLibPaymentError again here. A common-only code never gets
			// this far, because GetPaymentErrorModel returns the common model first.
			switch ((GameLibPaymentError)errorCode) {
				case GameLibPaymentError.MIGRATION_ERROR:
					return "繼承失敗";

				case GameLibPaymentError.MIGRATION_INCORRECT_TOKEN:
					return "migration_token不存在";

				case GameLibPaymentError.MIGRATION_EXPIRED_TOKEN:
					return "migration_token超過有效期限";

				case GameLibPaymentError.MIGRATION_USER_LOCKED:
					return "繼承用戶被上鎖的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_ERROR:
					return "Server 發生問題的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_INVALID_USER:
					return "uuid驗證失敗的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_KEY_GEN_FAILED:
					return "keypair產生失敗的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_SAVE_KEYPAIR_FAILED:
					return "keypair儲存失敗的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_MISSING_UUID:
					return "UUID不存在的狀況下";

				case GameLibPaymentError.UPDATE_USER_TOKEN_MISSING_FINGERPRINT:
					return "fingerprint不存在的狀況下";

				case GameLibPaymentError.REGISTER_MIGRATION_ACCOUNT_ERROR:
					return "伺服器發生問題的狀況下";

				case GameLibPaymentError.REGISTER_MIGRATION_ACCOUNT_INVALID_ACCOUNT:
					return "extra_account的格式不正確";

				case GameLibPaymentError.SUBMIT_STORE_TRANSACTION_FAILED:
					// Entries marked iOS-only in their text are still returned for any platform
					// that reports the code. This switch does not check the platform.
					return "(僅限iOS)在沒有付費權限的狀況下";

				case GameLibPaymentError.QUERY_PRODUCT_LIST_STORE_LIST_IS_EMPTY:
					return "(僅限iOS)從apple取得的產品清單中沒有內容的狀況下";

				case GameLibPaymentError.QUERY_ORDER_RESTORE_FAILED:
					return "(僅限iOS)未完成transaction的復原失敗";

				case GameLibPaymentError.SUBMIT_INVALID_ORDER:
					return "(僅限iOS)於iOS7取得收據URL時取得失敗";

				case GameLibPaymentError.SUBMIT_FAILED_IN_DEBUG:
					return "(僅限iOS)（非公開機能中）付費debug設定時的專用錯誤";

				case GameLibPaymentError.SUBMIT_INVALID_PRODUCT_ID:
					return "(僅限iOS)指定了不存在於itunes connect上的product_id";

				case GameLibPaymentError.PAYMENT_NOT_PERMITTED:
					return "(僅限iOS)由於裝置設定，付費受到限制";

				case GameLibPaymentError.PAYMENT_INVALID_ARGUMENT:
					return "(僅限iOS)未交出API的必要參數";

				case GameLibPaymentError.PAYMENT_LOCAL_HISTORY_DB_NOT_FOUND:
					return "付費的LocalDB讀取失敗";

				case GameLibPaymentError.VERIFY_MIGRATION_ERROR:
					return "繼承碼與密碼認證失敗";

				case GameLibPaymentError.VERIFY_MIGRATION_CODE_NOT_EXIST:
					return "未產生繼承碼";

				case GameLibPaymentError.VERIFY_MIGRATION_PASSWORD_NOT_EXIST:
					return "未設定密碼";

				// This text is identical to the VERIFY_MIGRATION_ERROR reason, yet that code is
				// ServerError and this one is ValidationError. The reason alone cannot tell the
				// two apart.
				case GameLibPaymentError.VERIFY_MIGRATION_INCORRECT_PASSWORD:
					return "繼承碼與密碼認證失敗";

				case GameLibPaymentError.VERIFY_MIGRATION_LOCKED:
					return "在同一個migration_code上的密碼失敗次數到達規定次數，migration_code將被上鎖";

				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_ERROR:
					return "伺服器發生問題的狀況下";

				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_PASSWORD:
					return "帳號或密碼錯誤的狀況下";

				case GameLibPaymentError.VERIFY_MIGRATION_USER_ACCOUNT_LOCKED:
					return "對同一個extra_account的密碼錯誤次數到達規定次數(3小時內5次)，帳號被上鎖的狀況下";

				case GameLibPaymentError.QUERY_ORDER_PRODUCT_ID_NOT_EXIST:
					return "指定了不存在的product_id";

				case GameLibPaymentError.QUERY_ORDER_EXCEEDED_MAX_AMOUNT:
					return "超過用戶的付費上限，無法進行購買";

				case GameLibPaymentError.QUERY_ORDER_ERROR:
					return "獲得寶石失敗";

				case GameLibPaymentError.QUERY_ORDER_EXCEEDED_MAX_GEM_BALAMCE:
					return "由於寶石餘額超過可持有的上限，無法進行購買";

				case GameLibPaymentError.QUERY_ORDER_REFUSED_IN_CLOSED_APP:
					return "由於此APP已關閉，故無法獲得";

				case GameLibPaymentError.QUERY_ORDER_NOT_SUPPORTED_COUNTRY:
					return "不支援此國家或貨幣";

				case GameLibPaymentError.QUERY_ORDER_EXPIRED_TICKET:
					return "您指定的product_id票券，由於擁有相同優惠的票券仍為有效狀態，無法進行購買";

				case GameLibPaymentError.QUERY_ORDER_TICKET_OVER_MAX_VALID_DAYS:
					return "若要購買product_id票券，由於已超過該票券180日的有效日數，無法進行購買";

				case GameLibPaymentError.RESTORE_ORDER_NO_REMAIN_ORDER:
					return "不存在需要復原的結帳訂單";

				case GameLibPaymentError.SUBMIT_PRODUCT_ID_IS_NOT_EXIST:
					return "指定了不存在的Purchase ID";

				case GameLibPaymentError.SUBMIT_DUPLICATE_PURCHASE_ID:
					return "指定了已接收過寶石的Purchase ID";

				case GameLibPaymentError.SUBMIT_INVALID_RECEIPT:
					return "對照收據結果，認定為有問題的收據";

				case GameLibPaymentError.SUBMIT_RECEIPT_VERIFICATION:
					return "對照收據失敗";

				case GameLibPaymentError.SUBMIT_ERROR:
					return "接收寶石失敗";

				case GameLibPaymentError.SUBMIT_DUMP_INVALID_PURCHASE:
					return "supports指定此獲得無效";

				case GameLibPaymentError.SUBMIT_FAMILY_DEFFERED:
					return "(僅限iOS) 在Ask to Buy按下Ask";

				case GameLibPaymentError.REGISTER_XUID_ERROR:
					return "x_uid, x_app_id登錄失敗";

				case GameLibPaymentError.REGISTER_XUID_REGISTERED_UUID_XUID:
					return "已存在相同的uuid(uuid+app_id)與x_uid組合";

				case GameLibPaymentError.REGISTER_XUID_REGISTERED_UUID:
					return "已存在相同的uuid(uuid+app_id)";

				case GameLibPaymentError.REGISTER_XUID_REGISTERED_AS_OTHER_UUID:
					return "已存在相同的x_uid(x_uid+app_id)在其他的uuid";

				case GameLibPaymentError.QUERY_PURCHASE_ALERT_PRODUCT_ID_NOT_EXIST:
					// QUERY_ORDER_PRODUCT_ID_NOT_EXIST and
					// QUERY_PURCHASE_ALERT_PRODUCT_ID_NOT_EXIST share this reason. In the
					// classification they also share ImplError.
					return "指定了不存在的product_id";

				case GameLibPaymentError.QUERY_PURCHASE_ALERT_ERROR:
					return "付費警報資訊取得失敗";

				case GameLibPaymentError.QUERY_PURCHASE_ALERT_REFUSED_IN_CLOSED_APP:
					return "由於此APP已關閉，故無法獲得";

				case GameLibPaymentError.QUERY_PURCHASE_ALERT_NOT_SUPPORTED_COUNTRY:
					return "不支援此國家或貨幣";

				case GameLibPaymentError.QUERY_XUID_OVER_MAX_RETRY_COUNT:
					return "(僅限iOS)x_uid, x_app_id的取得失敗重試次數到達上限";

				case GameLibPaymentError.QUERY_XUID_ERROR:
					return "x_uid, x_app_id取得失敗";

				case GameLibPaymentError.REQUEST_MIGRATION_CODE_ERROR:
					return "繼承碼產生失敗";

				case GameLibPaymentError.REQUEST_MIGRATION_CODE_CAN_NOT_RENEW:
					return "無法更新繼承碼（在未設定密碼的狀態下指定為renew=1）";

				case GameLibPaymentError.REQUEST_MIGRATION_PASSWORD_ERROR:
					return "繼承密碼登錄失敗";

				case GameLibPaymentError.REQUEST_MIGRATION_PASSWORD_CODE_NOT_EXIST:
					// This text matches VERIFY_MIGRATION_CODE_NOT_EXIST, but that code is
					// ClientError while this one is ServerError in the classification.
					return "未產生繼承碼";

				case GameLibPaymentError.VERIFY_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
					return "推算出的用戶年齡層與生日互相矛盾";

				case GameLibPaymentError.VERIFY_AGE_ERROR:
					return "取得年齡層失敗";

				case GameLibPaymentError.REGISTER_AGE_CONTRADICT_AGE_GROUP_BIRTHDAY:
					return "指定的年齡層與生日互相矛盾";

				case GameLibPaymentError.REGISTER_AGE_ERROR:
					return "年齡層登錄失敗";

				case GameLibPaymentError.QUERY_COUNTRY_ERROR:
					return "gamelib發生問題";

				case GameLibPaymentError.QUERY_COUNTRY_UNKNOWN_COUNTRY:
					return "根據所擁有的情報無法判定";

				case GameLibPaymentError.QUERY_TICKET_STATUS_ERROR:
					return "票券資訊取得失敗";

				case GameLibPaymentError.QUERY_TICKET_STATUS_GET_AMENITY_FAILED:
					return "特典權資訊取得失敗";

				case GameLibPaymentError.AUTHORIZE_INIT_ERROR:
					// AUTHORIZE_INIT_ERROR reuses the OAuth signature wording of
					// COMMON_OAUTH_SIGNATURE_ERROR. Both are classified as ClientError.
					return "發現不正確的OAuth署名（signature）";

				case GameLibPaymentError.AUTHORIZE_ERROR:
					return "認證失敗";

				case GameLibPaymentError.QUERY_BALANCE_ERROR:
					return "餘額取得失敗";

				case GameLibPaymentError.QUERY_BALANCE_LIST_ERROR:
					return "餘額清單取得失敗";

				case GameLibPaymentError.QUERY_TRANSACTION_HISTORY_ERROR:
					return "訊息紀錄取得失敗";

				case GameLibPaymentError.QUERY_PRODUCT_LIST_ERROR:
					return "產品清單取得失敗";

				case GameLibPaymentError.SUBMIT_CANCELED:
					return "用戶取消付費流程";

				case GameLibPaymentError.QUERY_DEFAULT_PRODUCT_LIST_ERROR:
					return "寶石清單取得失敗";

				case GameLibPaymentError.UPDATE_PURCHASE_ALERT_SETTING_ERROR:
					return "付費警報設定資訊更新處理失敗";

				case GameLibPaymentError.GET_PURCHASE_ALERT_SETTING_ERROR:
					return "付費警報設定資訊取得失敗";
			}
			// Fallback for any code without a case above, including integers that are not members
			// of GameLibPaymentError.
			return "發生系統錯誤。";
		}
	}
}
