/*
 * Default guild settings: an input rejection message and two virtual lists of single-bit values
 * that subclasses may override.
 */
namespace Alice.Config.Guild
{
	public class GuildDefaultConfig : IGuildConfig
	{
		public const string NGWordIncluded = "由於含有不適當的文字，無法輸入。";
	
		public GuildDefaultConfig()
		{
		}

		public virtual int[] GetGvgTimeTypeHexadecimalList()
		{
			// Holds 24 powers of two, from 1 up to 2^23, so each value sets one distinct bit.
			return new int[]{ 1, 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576, 2097152, 4194304, 8388608 };
		}

		public virtual int[] GetActionTypeHexadecimalList()
		{
			return new int[]{ 1, 2, 4, 8 };
		}
	}
}
