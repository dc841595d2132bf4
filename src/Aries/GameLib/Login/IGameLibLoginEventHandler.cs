/*
 * Collects the login callbacks. Failures arrive either as an int code with a message or, for
 * Telvonex, as a TelvonexResError together with its LoginRes.
 */
using Aries.Http;

namespace Aries.GameLib.Login
{
	/// <summary>
	/// The Telvonex callbacks and the GameLib callbacks are separate paths.
	/// </summary>
	public interface IGameLibLoginEventHandler
	{
		/// <summary>
		/// Receives an Action instead of returning a value, so the handler can reply later by
		/// calling it.
		/// </summary>
		void OnGameLibRestrationRequired(System.Action confirmed);
		void OnGameLibRestorationFailure(int code, string error);
		void OnGameLibServerMaintenance();
		void OnGameLibInvalidUser();
		void OnGameLibMigratedDevice();
		void OnGameLibLoginFailure(int code, string message);

		void OnPaymentLoginSuccess();

		void OnTelvonexBannedUser();
		void OnLoginSuccess();
		void OnTelvonexLoginFailure(TelvonexResError error, LoginRes res);

		void OnModerationLoginSuccess();
	}
}
