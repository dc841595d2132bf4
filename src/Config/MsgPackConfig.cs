/*
 * Supplies the MessagePack HTTP layer with a fixed crypt key and the namespace list, Aries and
 * Alice, passed to the typemap generator.
 */
using Aries.Http;

namespace Alice.Config
{
	public class MsgPackConfig : IMsgPackConfig
	{
		public MsgPackConfig()
		{
		}

		public string GetCryptKey()
		{
			return "ABCDEFGHIJKLMNOP";
		}

		public virtual string[] GetSubjectNamespacesForTypemapGenerator()
		{
			return new string[]{ "Aries","Alice" };
		}
	}
}
