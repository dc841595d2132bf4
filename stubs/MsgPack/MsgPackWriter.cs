// Stand-in for the MsgPack library's MsgPack.MsgPackWriter: writes MessagePack values to a stream in their smallest encoding.
using System;
using System.IO;
using System.Text;

namespace MsgPack
{
	public class MsgPackWriter
	{
		Stream _strm;
		byte[] _tmp = new byte[9];

		public MsgPackWriter(Stream strm)
		{
			_strm = strm;
		}

		public void Write(byte x)
		{
			Write((ulong)x);
		}

		public void Write(ushort x)
		{
			Write((ulong)x);
		}

		public void Write(uint x)
		{
			Write((ulong)x);
		}

		public void Write(ulong x)
		{
			if (x <= 0x7f)
			{
				_strm.WriteByte((byte)x);
			}
			else if (x <= byte.MaxValue)
			{
				Prefixed(TypePrefixes.UInt8, x, 1);
			}
			else if (x <= ushort.MaxValue)
			{
				Prefixed(TypePrefixes.UInt16, x, 2);
			}
			else if (x <= uint.MaxValue)
			{
				Prefixed(TypePrefixes.UInt32, x, 4);
			}
			else
			{
				Prefixed(TypePrefixes.UInt64, x, 8);
			}
		}

		public void Write(sbyte x)
		{
			Write((long)x);
		}

		public void Write(short x)
		{
			Write((long)x);
		}

		public void Write(int x)
		{
			Write((long)x);
		}

		public void Write(long x)
		{
			if (x >= 0)
			{
				Write((ulong)x);
			}
			else if (x >= -32)
			{
				_strm.WriteByte((byte)(sbyte)x);
			}
			else if (x >= sbyte.MinValue)
			{
				Prefixed(TypePrefixes.Int8, (ulong)x, 1);
			}
			else if (x >= short.MinValue)
			{
				Prefixed(TypePrefixes.Int16, (ulong)x, 2);
			}
			else if (x >= int.MinValue)
			{
				Prefixed(TypePrefixes.Int32, (ulong)x, 4);
			}
			else
			{
				Prefixed(TypePrefixes.Int64, (ulong)x, 8);
			}
		}

		public void WriteNil()
		{
			_strm.WriteByte((byte)TypePrefixes.Nil);
		}

		public void Write(bool x)
		{
			_strm.WriteByte((byte)(x ? TypePrefixes.True : TypePrefixes.False));
		}

		public void Write(float x)
		{
			Prefixed(TypePrefixes.Float, (uint)BitConverter.SingleToInt32Bits(x), 4);
		}

		public void Write(double x)
		{
			Prefixed(TypePrefixes.Double, (ulong)BitConverter.DoubleToInt64Bits(x), 8);
		}

		/// <summary>Writes a str header: fixstr, str8, str16 or str32.</summary>
		public void WriteRawHeader(int N)
		{
			if (N < 32)
			{
				_strm.WriteByte((byte)((byte)TypePrefixes.FixRaw | N));
			}
			else if (N <= byte.MaxValue)
			{
				Prefixed(TypePrefixes.Raw8, (ulong)N, 1);
			}
			else if (N <= ushort.MaxValue)
			{
				Prefixed(TypePrefixes.Raw16, (ulong)N, 2);
			}
			else
			{
				Prefixed(TypePrefixes.Raw32, (uint)N, 4);
			}
		}

		/// <summary>Writes a bin header: bin8, bin16 or bin32.</summary>
		public void WriteBinHeader(int N)
		{
			if (N <= byte.MaxValue)
			{
				Prefixed(TypePrefixes.Bin8, (ulong)N, 1);
			}
			else if (N <= ushort.MaxValue)
			{
				Prefixed(TypePrefixes.Bin16, (ulong)N, 2);
			}
			else
			{
				Prefixed(TypePrefixes.Bin32, (uint)N, 4);
			}
		}

		public void WriteArrayHeader(int N)
		{
			if (N < 16)
			{
				_strm.WriteByte((byte)((byte)TypePrefixes.FixArray | N));
			}
			else if (N <= ushort.MaxValue)
			{
				Prefixed(TypePrefixes.Array16, (ulong)N, 2);
			}
			else
			{
				Prefixed(TypePrefixes.Array32, (uint)N, 4);
			}
		}

		public void WriteMapHeader(int N)
		{
			if (N < 16)
			{
				_strm.WriteByte((byte)((byte)TypePrefixes.FixMap | N));
			}
			else if (N <= ushort.MaxValue)
			{
				Prefixed(TypePrefixes.Map16, (ulong)N, 2);
			}
			else
			{
				Prefixed(TypePrefixes.Map32, (uint)N, 4);
			}
		}

		/// <summary>Writes an ext header (fixext where the length allows) and its type byte.</summary>
		public void WriteExtHeader(sbyte type, int N)
		{
			switch (N)
			{
			case 1: _strm.WriteByte((byte)TypePrefixes.FixExt1); break;
			case 2: _strm.WriteByte((byte)TypePrefixes.FixExt2); break;
			case 4: _strm.WriteByte((byte)TypePrefixes.FixExt4); break;
			case 8: _strm.WriteByte((byte)TypePrefixes.FixExt8); break;
			case 16: _strm.WriteByte((byte)TypePrefixes.FixExt16); break;
			default:
				if (N <= byte.MaxValue)
				{
					Prefixed(TypePrefixes.Ext8, (ulong)N, 1);
				}
				else if (N <= ushort.MaxValue)
				{
					Prefixed(TypePrefixes.Ext16, (ulong)N, 2);
				}
				else
				{
					Prefixed(TypePrefixes.Ext32, (uint)N, 4);
				}
				break;
			}
			_strm.WriteByte((byte)type);
		}

		public void WriteRawBody(byte[] buf)
		{
			_strm.Write(buf, 0, buf.Length);
		}

		/// <summary>Writes a string as str (UTF-8).</summary>
		public void Write(string x)
		{
			var buf = Encoding.UTF8.GetBytes(x);
			WriteRawHeader(buf.Length);
			_strm.Write(buf, 0, buf.Length);
		}

		/// <summary>Writes bytes as bin.</summary>
		public void Write(byte[] buf)
		{
			WriteBinHeader(buf.Length);
			_strm.Write(buf, 0, buf.Length);
		}

		void Prefixed(TypePrefixes prefix, ulong v, int count)
		{
			_tmp[0] = (byte)prefix;
			for (int i = count; i >= 1; i--)
			{
				_tmp[i] = (byte)v;
				v >>= 8;
			}
			_strm.Write(_tmp, 0, count + 1);
		}
	}
}
