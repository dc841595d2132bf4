using UnityEngine;

namespace Aries.Http
{
    /// <summary>
    /// 通信モジュールコンフィグのインターフェース
    /// </summary>
    public interface IConnectionConfig
	{
        /// <summary>リクエストタイムアウト時間. 秒指定</summary>
        float GetRequestTimeout();

        /// <summary>リトライ回数</summary>
        int GetConnectMaxRetry();

        /// <summary>最大同時接続数</summary>
        int GetMaxConcurrentConnection();

        /// <summary>ローカルURLにおける最大同時接続数</summary>
        int GetMaxConcurrentLocalConnection();


        /// <summary>ダウンロード時のバッファサイズ</summary>
        int GetDownloaderBufferSize();
    }
}
