using System;
using System.Collections;
using System.Collections.Generic;
using Aries.Http.Util;

namespace Aries.Http
{
	/// <summary>
	/// Inherits IEnumerator, so it can be yielded from a coroutine.
	/// </summary>
	public interface ITelvonexAPI : IEnumerator
	{
		/// <summary>
		/// リトライ戦略
		/// </summary>
		IRetryStrategy RetryStrategy { get; set; }

		/// <summary>
		/// URLにDomain情報を含む文字列
		/// </summary>
		string Url			{ get; }

		/// <summary>
		/// APIで使われるメソッド GET/POST
		/// </summary>
		string Method		{ get; }

		/// <summary>
		/// リクエストヘッダ
		/// </summary>
        Dictionary<string, string> RequestHeader { get; }

		/// <summary>
		/// Activeなときのリクエスト開始時刻
		/// </summary>
		System.Nullable<DateTime> RequestStartTime { get; }

		/// <summary>
		/// リクエストとリプライをそれぞれバインドするコンテナ
		/// </summary>
		TelvonexReqContainer		BaseRequestContainer		{ get; }
		/// <summary>
		/// The property name is lowercase, unlike the others.
		/// </summary>
		Connection				connection					{ get; }

		/// <summary>
		/// レスポンスヘッダ
		/// </summary>
		Dictionary<string,string> ResponseHeader { get; }

        /// <summary>
        /// 通信に失敗したときのHTTPステータスコードを取得
        /// 0のときは取得できない。
        /// </summary>
        int HttpErrorStatusCode { get; }

		/// <summary>
		/// Non-generic access to the response container.
		/// </summary>
		TelvonexResContainer BaseResponseContainer	{ get; }

		/// <summary>
		/// First error from the response.
		/// </summary>
		TelvonexResError FirstResError { get; }

		/// <summary>
		/// 通信を開始する
		/// </summary>
		IEnumerator Start();

		/// <summary>
		/// Activeに変更する
		/// </summary>
		void MakeActive();

		/// <summary>
		/// force defaults to false; the bool result reports whether a retry was made.
		/// </summary>
		bool Retry(bool forcedly = false);

		/// <summary>
		/// キャンセル
		/// </summary>
		void Cancel();

		/// <summary>
		/// アクティブかどうか
		/// </summary>
		bool Active { get; }

		/// <summary>
		/// エラーUIを表示するかどうか
		/// </summary>
		bool EnableErrorUI { get; set; }
	}
}
