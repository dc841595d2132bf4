/*
 * Immutable pair of a MessagePack extension type code and its payload bytes; the array is stored
 * as passed, not copied.
 */
using System;

namespace MsgPack
{
	/// <summary>
	/// Messagepack specification Extension type
	/// </summary>
	public struct Ext
	{
		public Ext(sbyte type, byte[] data) : this()
		{
			this.Type = type;
			this.Data = data;
		}

		public sbyte
			Type
		{
			get;
			private set;
		}
		
		public byte[]
			Data
		{
			get;
			private set;
		}
	}
}
