/*
 * Serializable stored value holding the store URL string that StoreUrlConfigModel reads.
 */
using System;
using RenvaNix.Core.Local;

namespace Alice.Data.StoreUrl
{
	[Serializable]
    public class StoreUrlConfigValue : StoredValueBase
	{
		public string url;
	}
}
