namespace Aries.Http
{
	/// <summary>
	/// The interval uses float seconds; the timeout is an int.
	/// </summary>
	public interface ITelvonexConfig
    {
        /// <summary>
        /// ポーリングの間隔を秒で指定する
        /// </summary>
        /// <returns></returns>
        float GetPollingInterval();

        /// <summary>
        /// ポーリングのタイムアウト
        /// </summary>
        /// <returns></returns>
        int GetPollingTimeout();

        /// <summary>
        ///  失敗時に再送する回数の上限
        /// </summary>
        /// <returns></returns>
        int GetMaxRetryCount();

        /// <summary>
        ///  リトライ時の最大待ち時間
        /// </summary>
        /// <returns></returns>
        float GetMaxRetryDelay();

		/// <summary>
		/// Base URL for API requests.
		/// </summary>
		string GetBaseURL();
    }
}
