using System;
using System.Collections;
using System.Collections.Generic;

namespace Aries.Http
{
	/// <summary>
	/// ReqとResを型安全につなげたITelvonexAPI
	/// </summary>
	/// <typeparam name="reqT"></typeparam>
	/// <typeparam name="resT"></typeparam>
	public interface ITelvonexAPI<reqT, resT> : IEnumerator, ITelvonexAPI
	{
		/// <summary>
		/// 送信したリクエストデータを返す(readonly)
		/// </summary>
		reqT RequestPayload     { get; }

		/// <summary>
		/// レスポンスデータを返す(readonly)
		/// </summary>
		resT ResponsePayload    { get; }

		/// <summary>
		/// リクエストデータのコンテナ
		/// </summary>
		TelvonexReqContainer<reqT> RequestContainer    { get; }

		/// <summary>
		/// レスポンスデータのコンテナ
		/// </summary>
		TelvonexResContainer<resT>     ResponseContainer   { get; }

        #region フレームワーク側からユースケース側に通知する処理

        // 終了状態は3つ（ネットワーク失敗は別で処理する）
        // 1. サーバーと通信して正常に処理が終わった
        // 2. 通信はできたが、処理でエラーが発生した
        // 3. 通信途中でキャンセルした
        //1
        Action<ITelvonexAPI<reqT, resT>> OnSuccess { get; set; }

        //2 おもにロジックの失敗として
        Action<ITelvonexAPI<reqT, resT>> OnLogicalError { get; set; }

        //3
        Action<ITelvonexAPI<reqT, resT>> OnCancel { get; set; }

        #endregion
    }
}
