/*
 * Default IMsgPackConfig: returns a fixed crypt key string and limits type-map generation to the
 * Aries namespace. Both methods are virtual so they can be overridden.
 */
using UnityEngine;

namespace Aries.Http {
    public class MsgPackDefaultConfig
        : IMsgPackConfig
    {
        public virtual string GetCryptKey() {
            return "CRYPT_KEY_PLACEHOLDER";
        }

        public virtual string[] GetSubjectNamespacesForTypemapGenerator() {
            return new[] { "Aries" };
        }
    }
}
