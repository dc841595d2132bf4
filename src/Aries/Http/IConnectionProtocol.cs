using System.Collections.Generic;
using UnityEngine;

namespace Aries.Http
{
    /// <summary>
    /// 通信プロトコルのやり取りを実行するためのインターフェース
    /// </summary>
    public interface IConnectionProtocol
    {
        /// <summary>リクエストのシリアライズ</summary>
        byte[] SerializeRequest<Req>(Req reqData);

        /// <summary>空のリクエストをシリアライズ</summary>
        byte[] SerializeRequest();
        
        /// <summary>レスポンスのデシリアライズ</summary>
        Res DeserializeResponse<Res>(WWW resData);

        /// <summary>リクエストヘッダを取得する</summary>
        Dictionary<string, string> GetRequestHeaders(string url);
    }

}
