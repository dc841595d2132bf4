/*
 * Builds MsgPack API calls that each carry a copy of the shared default headers and the factory's
 * default handlers for finish, cancel, logical error, progress, signing and errors. The shorter
 * Create forms fill in the empty request or response types and pass a null request when there is
 * none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Aries.Common;

namespace Aries.Http
{
public class TelvonexMsgPackAPIFactory :  ITelvonexAPIFactory
{
    /// <summary>
    /// These are the defaults for every call created afterwards; each call gets its own copy, so
    /// per-call edits leave this dictionary unchanged.
    /// </summary>
    public Dictionary<string, string> RequestHeader = new Dictionary<string, string>
    {
        {"Content-Type", "application/x-msgpack"}
    };

    public Action<ITelvonexAPI> DefaultFinishHandler;
    public Action<ITelvonexAPI, Action> DefaultLogicalErrorHandler;
    public Action<ITelvonexAPI, AriesHttpException> DefaultErrorHandler;
    public Action<ITelvonexAPI> DefaultCancelHandler;
    public Action<WWW> DefaultProgressHandler;
    public Action<ITelvonexAPI, byte[]> DefaultSignHandler;

    public virtual ITelvonexAPI<reqT, resT> Create<reqT, resT>(string url, reqT req)
        where reqT : TelvonexReqBase
    {
        var headers = createRequestHeader(url);
        var api = new TelvonexMsgPackAPI<reqT, resT>(url, req, headers, "POST");
        // Handlers are copied when the call is created, so changing a Default field later affects
        // only calls created after that.
        api.DefaultFinishHandler = DefaultFinishHandler;
        api.DefaultCancelHandler = DefaultCancelHandler;
        api.DefaultLogicalErrorHandler = DefaultLogicalErrorHandler;
        api.OnProgress = DefaultProgressHandler;
        api.OnSign = DefaultSignHandler;
        api.OnError = DefaultErrorHandler;
        return api;
    }
    
    public ITelvonexAPI<reqT, TelvonexEmptyRes> Create<reqT>(string url, reqT req)
        where reqT : TelvonexReqBase
    {
        return this.Create<reqT, TelvonexEmptyRes>(url, req);
    }
    
    // リクエストパラメータのないAPI用
    public ITelvonexAPI<TelvonexEmptyReq, resT> Create<resT>(string url)
    {
        return this.Create<TelvonexEmptyReq, resT>(url, null);
    }
    
    // リクエストパラメータもレスポンスパラメータのないAPI用
    public ITelvonexAPI<TelvonexEmptyReq, TelvonexEmptyRes> Create(string url)
    {
        return this.Create<TelvonexEmptyReq, TelvonexEmptyRes>(url, null);
    }

    /// <summary>
    /// Virtual so a subclass can vary the headers by URL; the base ignores url.
    /// </summary>
    protected virtual Dictionary<string, string> createRequestHeader(string url)
    {
        return new Dictionary<string, string>(this.RequestHeader);
    }
}
}
