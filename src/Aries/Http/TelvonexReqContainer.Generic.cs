/*
 * Wraps a request payload for sending and formats it for logs; TelvonexEmptyReq marks calls
 * without parameters.
 */
using UnityEngine;
using Aries.Common;

namespace Aries.Http
{
public class TelvonexEmptyReq : ReqBase, TelvonexReqBase { }

public class TelvonexReqContainer<T> : TelvonexReqContainer
{
    public T payload;
    
    public TelvonexReqContainer(T payload)
    {
        this.payload = payload;
    }

    public override string ToString()
    {
        if (string.IsNullOrEmpty(this.ctag)) {
            // Doubled braces print literally, e.g. payload "X" with ctag "abc" gives
            // "TelvonexReqContainer={X, ctag=abc}".
            return string.Format("TelvonexReqContainer={{{0}}}", payload);
        } else {
            return string.Format("TelvonexReqContainer={{{0}, ctag={1}}}", payload, ctag);
        }
    }
}
}
