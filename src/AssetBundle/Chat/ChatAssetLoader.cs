/*
 * Loads a chat stamp sprite through AliceAssetLoader from one bundle shared by all stamps, naming
 * the asset by the stamp's master id.
 */
using System;
using System.Collections;
using Aries.Common;
using UnityEngine;
using Alice.Manager.AssetBundle;
using Alice.Model.Chat;

namespace Alice.AssetBundle.Chat
{
    /// <summary>
    ///    チャットのアセットロードを行うクラス
    ///    Stamp 5 is "ChatStamp005" in the bundle "chatstamp".
    /// </summary>
    public class ChatAssetLoader : AriesSingleton<ChatAssetLoader>
    {
        private const string ChatStampRoot = "chatstamp";
        private const string ChatStampPrefix = "ChatStamp";

        public IEnumerator LoadStampSprite(ChatStampMstModel stampModel, Action<Sprite> callback)
        {
            // D3 pads to three digits but never cuts: id 1234 gives "ChatStamp1234".
            return AliceAssetLoader.Instance.LoadSpriteFromAssetBundle(
                ChatStampRoot,
                ChatStampPrefix + stampModel.chatStampMstRecord.chatStampMstId.ToString("D3"),
                callback);
        }
    }
}
