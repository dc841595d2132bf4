/*
 * Offers one-call helpers that build an API call through the registered factory, attach callbacks
 * and start it. The overloads come in three families, set by what the success callback receives:
 * the API object itself, its response container, or only the response payload. Each family has a
 * form with request and response types, a request-only form with an empty response, and a
 * response-only form that creates the call without a request object. Each helper returns the
 * started call, so the caller can keep it.
 */
using System;
using UnityEngine;
using Aries.Common;

namespace Aries.Http
{
public class TelvonexDataAPI
{
    /// <summary>
    /// Returns the path unchanged.
    /// </summary>
    public static string GetURL(string urlPath)
    {
        return urlPath;
    }
    
    public static ITelvonexAPI<Req, Res> Post<Req, Res>(
        string url, Req req,
        Action<ITelvonexAPI<Req, Res>> onSuccess,
        Action<ITelvonexAPI<Req, Res>> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        // Callbacks are assigned before Start, so they are in place when the call runs.
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        var api = factory.Create<Req, Res>(url, req);
        api.OnSuccess = onSuccess;
        // In this family a null onLogicalError is assigned as it is; the other families set the
        // property only when a handler is given.
        api.OnLogicalError = onLogicalError;
        if (onCancel != null) {
            // The wrapper drops the sender, because onCancel takes no arguments.
            api.OnCancel = (ITelvonexAPI<Req, Res> sender) => onCancel();
        }
        api.Start();
        return api;
    }

    public static ITelvonexAPI<Req, TelvonexEmptyRes> Post<Req>(
        string url, Req req,
        Action<ITelvonexAPI<Req, TelvonexEmptyRes>> onSuccess,
        Action<ITelvonexAPI<Req, TelvonexEmptyRes>> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        // Forwards with TelvonexEmptyRes as the response type; the callback types keep the call in
        // the same family.
        return Post<Req, TelvonexEmptyRes>(
            url, req, onSuccess, onLogicalError, onCancel);
    }
    
    public static ITelvonexAPI<TelvonexEmptyReq, Res> Post<Res>(
        string url,
        Action<ITelvonexAPI<TelvonexEmptyReq, Res>> onSuccess,
        Action<ITelvonexAPI<TelvonexEmptyReq, Res>> onLogicalError = null,
        Action onCancel = null
    )
    {
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        // The response-only factory method builds the call with a null request.
        var api = factory.Create<Res>(url);
        api.OnSuccess = onSuccess;
        api.OnLogicalError = onLogicalError;
        if (onCancel != null) {
            api.OnCancel = (ITelvonexAPI<TelvonexEmptyReq, Res> sender) => onCancel();
        }
        api.Start();
        return api;
    }

    public static ITelvonexAPI<Req, Res> Post<Req, Res>(
        string url, Req req,
        Action<TelvonexResContainer<Res>> onSuccess,
        Action<TelvonexResContainer<Res>> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        var api = factory.Create<Req, Res>(url, req);
        // The container callback gets the whole response, including ctag and errors, not just the
        // payload.
        api.OnSuccess = sender => onSuccess(sender.ResponseContainer);
        if (onLogicalError != null) {
            api.OnLogicalError = sender => onLogicalError(sender.ResponseContainer);
        }
        if (onCancel != null) {
            api.OnCancel = (ITelvonexAPI<Req, Res> sender) => onCancel();
        }
        api.Start();
        return api;
    }

    public static ITelvonexAPI<Req, TelvonexEmptyRes> Post<Req>(
        string url, Req req,
        Action<TelvonexResContainer<TelvonexEmptyRes>> onSuccess,
        Action<TelvonexResContainer<TelvonexEmptyRes>> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        return Post<Req, TelvonexEmptyRes>(
            url, req, onSuccess, onLogicalError, onCancel);
    }

    /// <summary>
    /// Only this form takes onError, which replaces the factory's default error handler for this
    /// call.
    /// </summary>
    public static ITelvonexAPI<TelvonexEmptyReq, Res> Post<Res>(
        string url,
        Action<TelvonexResContainer<Res>> onSuccess,
        Action<TelvonexResContainer<Res>> onLogicalError = null,
        Action onCancel = null,
        Action<ITelvonexAPI, AriesHttpException> onError = null
    )
    {
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        var api = factory.Create<Res>(url);
        api.OnSuccess = sender => onSuccess(sender.ResponseContainer);
        // Only this overload takes onError, and it casts to TelvonexMsgPackAPI, so it throws if the
        // factory returns another type.
        if (onError != null) {
            ((TelvonexMsgPackAPI<TelvonexEmptyReq, Res>)api).OnError = onError;
        }
        if (onLogicalError != null) {
            api.OnLogicalError = sender => onLogicalError(sender.ResponseContainer);
        }
        if (onCancel != null) {
            api.OnCancel = sender => onCancel();
        }
        api.Start();
        return api;
    }
    
    
    public static ITelvonexAPI<Req, Res> Post<Req, Res>(
        string url, Req req,
        Action<Res> onSuccess,
        Action<TelvonexResError, Res> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        var api = factory.Create<Req, Res>(url, req);
        // Payload callbacks get ResponsePayload; the logical-error callback also gets
        // FirstResError, the first error of the response.
        api.OnSuccess = sender => onSuccess(sender.ResponsePayload);
        if (onLogicalError != null) {
            api.OnLogicalError =
                sender => onLogicalError(sender.FirstResError, sender.ResponsePayload);
        }
        if (onCancel != null) {
            api.OnCancel = sender => onCancel();
        }
        api.Start();
        return api;
    }

    public static ITelvonexAPI<Req, TelvonexEmptyRes> Post<Req>(
        string url, Req req,
        Action<TelvonexEmptyRes> onSuccess,
        Action<TelvonexResError, TelvonexEmptyRes> onLogicalError = null,
        Action onCancel = null
    ) where Req : TelvonexReqBase
    {
        // Forwards to the payload family with an empty response type.
        return Post<Req, TelvonexEmptyRes>(url, req, onSuccess, onLogicalError, onCancel);
    }
    
    public static ITelvonexAPI<TelvonexEmptyReq, Res> Post<Res>(
        string url,
        Action<Res> onSuccess,
        Action<TelvonexResError, Res> onLogicalError = null,
        Action onCancel = null
    )
    {
        var factory = DefaultContainer.Resolve<ITelvonexAPIFactory>();
        var api = factory.Create<Res>(url);
        api.OnSuccess = sender => onSuccess(sender.ResponsePayload);
        if (onLogicalError != null) {
            api.OnLogicalError =
                sender => onLogicalError(sender.FirstResError, sender.ResponsePayload);
        }
        if (onCancel != null) {
            api.OnCancel = sender => onCancel();
        }
        api.Start();
        return api;
    }

}
}
