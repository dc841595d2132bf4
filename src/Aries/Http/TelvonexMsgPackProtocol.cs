/*
 * Turns requests into bytes and response bytes back into objects. A request is wrapped in a
 * request container, packed with MsgPack and encrypted with the key from IMsgPackConfig. A
 * response is decrypted with the same key and unpacked into the requested type. The class is
 * marked obsolete.
 */
using System;
using System.Collections.Generic;
using MsgPack;
using Aries.Common;
using Aries.Crypto;
using UnityEngine;

namespace Aries.Http
{

[System.Obsolete]
public class TelvonexMsgPackProtocol : IConnectionProtocol, IBinaryResponseDeserializer
{
    public TelvonexMsgPackProtocol()
    {
    }

    // reqData -> bytes
    public virtual byte[] SerializeRequest<Req>(Req reqData)
    {
        var payload = new TelvonexReqContainer<Req>(reqData);
        var packedBuff = new ObjectPacker().Pack(payload);
        var encryptedBuf = BasicCrypto.Encrypt(
            Common.DefaultContainer.Resolve<IMsgPackConfig>().GetCryptKey(),
            packedBuff
        );
        return encryptedBuf;
    }

    public virtual byte[] SerializeRequest()
    {
        // Requests without parameters still send a container, with a null payload.
        var payload = new TelvonexReqContainer<string>(null);
        var packedBuff = new ObjectPacker().Pack(payload);
        var encryptedBuf = BasicCrypto.Encrypt(
            Common.DefaultContainer.Resolve<IMsgPackConfig>().GetCryptKey(),
            packedBuff
        );
        return encryptedBuf;
    }
    // resData -> Res
    
	public virtual Res DeserializeResponse<Res>(WWW resData)
    {
        return this.DeserializeResponse<Res>(
            resData.bytes, resData.url, resData.responseHeaders);
    }

    /// <summary>
    /// Only the body bytes are decoded, and the key is resolved again from the container on every
    /// call.
    /// </summary>
    public Res DeserializeResponse<Res>(byte[] response, string url, Dictionary<string, string> responseHeader)
    {
        var decryptedBuf = BasicCrypto.Decrypt(
            Common.DefaultContainer.Resolve<IMsgPackConfig>().GetCryptKey(),
            response
        );

        var packer = new ObjectPacker();
        return packer.Unpack<Res>(decryptedBuf);
    }

    public virtual Dictionary<string, string> GetRequestHeaders(string url)
    {
        // A new dictionary is built per call, so callers may change it freely.
        return new Dictionary<string, string> {
            {"Content-Type", "application/x-msgpack"}
        };
    }
}

}
