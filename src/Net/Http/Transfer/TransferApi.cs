/*
 * Wraps the single transfer endpoint. ExecuteTransferId packs the transfer ID and password into a
 * MessagePack request, posts it, and hands the response to the caller without storing anything
 * locally.
 */
using System;
using System.Collections.Generic;

using Aries.Http;
using Alice.Net.Http.Common;

namespace Alice.Net.Http.Transfer
{
    /// <summary>
    /// 引き継ぎAPI
    /// </summary>
    public class TransferApi
    {
        /// <summary>
        /// The only endpoint this class posts to.
        /// </summary>
        const string ExecuteTransferIdUrl = "/api/transfer/execute_transfer_id";

        [MsgpackTypemap]
        public class ExecuteTransferIdReq : AppReqBase
        {
            public string transferId;
            public string password;
        }

        /// <summary>
        /// One result message; code is a TransferCommonView.TransferErrorCode on failure.
        /// </summary>
        [MsgpackTypemap]
        public class TransferMessage
        {
            public int code;
            public string message;
        }

        [MsgpackTypemap]
        public class TransferRes : AppResBase
        {
            public bool success;
            /// <summary>
            /// Per-message results; the flag above gives the overall outcome.
            /// </summary>
            public TransferMessage[] messageList;
        }

        /// <summary>
        /// 引き継ぎIDとパスワードで引き継ぎを実行する
        /// </summary>
        public static void ExecuteTransferId(
            string transferId,
            string password,
            Action<TransferRes> callback,
            Action<IEnumerable<TelvonexResError>> onError = null)
        {
            // Both values go out as given, with no check for null or empty here.
            var req = new ExecuteTransferIdReq
            {
                transferId = transferId,
                password = password,
            };
            AppMsgPackDataApi.Post<ExecuteTransferIdReq, TransferRes>(ExecuteTransferIdUrl, req, callback, onError);
        }
    }
}
