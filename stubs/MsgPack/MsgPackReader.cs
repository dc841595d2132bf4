// Stand-in for the MsgPack library's MsgPack.MsgPackReader: reads MessagePack values one token at a time from a stream.
using System;
using System.IO;
using System.Text;

namespace MsgPack
{
	public class MsgPackReader
	{
		Stream _strm;
		byte[] _tmp = new byte[8];

		public MsgPackReader(Stream strm)
		{
			_strm = strm;
		}

		public TypePrefixes Type { get; private set; }

		public bool ValueBoolean { get; private set; }
		public uint Length { get; private set; }

		public uint ValueUnsigned { get; private set; }
		public ulong ValueUnsigned64 { get; private set; }

		public int ValueSigned { get; private set; }
		public long ValueSigned64 { get; private set; }

		public float ValueFloat { get; private set; }
		public double ValueDouble { get; private set; }

		public bool IsSigned()
		{
			return Type == TypePrefixes.NegativeFixNum || Type == TypePrefixes.PositiveFixNum ||
				Type == TypePrefixes.Int8 || Type == TypePrefixes.Int16 || Type == TypePrefixes.Int32;
		}

		public bool IsBoolean()
		{
			return Type == TypePrefixes.True || Type == TypePrefixes.False;
		}

		public bool IsSigned64()
		{
			return Type == TypePrefixes.Int64;
		}

		public bool IsUnsigned()
		{
			return Type == TypePrefixes.PositiveFixNum || Type == TypePrefixes.UInt8 ||
				Type == TypePrefixes.UInt16 || Type == TypePrefixes.UInt32;
		}

		public bool IsUnsigned64()
		{
			return Type == TypePrefixes.UInt64;
		}

		public bool IsRaw()
		{
			return Type == TypePrefixes.FixRaw || Type == TypePrefixes.Raw8 || Type == TypePrefixes.Raw16 || Type == TypePrefixes.Raw32;
		}

		public bool IsBinary()
		{
			return Type == TypePrefixes.Bin8 || Type == TypePrefixes.Bin16 || Type == TypePrefixes.Bin32;
		}

		public bool IsArray()
		{
			return Type == TypePrefixes.FixArray || Type == TypePrefixes.Array16 || Type == TypePrefixes.Array32;
		}

		public bool IsMap()
		{
			return Type == TypePrefixes.FixMap || Type == TypePrefixes.Map16 || Type == TypePrefixes.Map32;
		}

		public bool IsExt()
		{
			return Type == TypePrefixes.Ext8 || Type == TypePrefixes.Ext16 || Type == TypePrefixes.Ext32;
		}

		public bool IsFloat()
		{
			return Type == TypePrefixes.Float;
		}

		public bool IsDouble()
		{
			return Type == TypePrefixes.Double;
		}

		/// <summary>
		/// Reads the next token's header. Scalars are read whole; for raw, bin and ext only the
		/// length is read (the body follows through ReadValueRaw/ReadRawString/ReadExtType).
		/// Returns false at the end of the stream.
		/// </summary>
		public bool Read()
		{
			int x = _strm.ReadByte();
			if (x < 0)
			{
				return false;
			}
			byte b = (byte)x;
			if (b <= 0x7f)
			{
				Type = TypePrefixes.PositiveFixNum;
				ValueSigned = b;
				ValueUnsigned = b;
				return true;
			}
			if (b >= 0xe0)
			{
				Type = TypePrefixes.NegativeFixNum;
				ValueSigned = (sbyte)b;
				return true;
			}
			if (b <= 0x8f)
			{
				Type = TypePrefixes.FixMap;
				Length = (uint)(b & 0x0f);
				return true;
			}
			if (b <= 0x9f)
			{
				Type = TypePrefixes.FixArray;
				Length = (uint)(b & 0x0f);
				return true;
			}
			if (b <= 0xbf)
			{
				Type = TypePrefixes.FixRaw;
				Length = (uint)(b & 0x1f);
				return true;
			}
			Type = (TypePrefixes)b;
			switch (Type)
			{
			case TypePrefixes.Nil:
				break;
			case TypePrefixes.False:
				ValueBoolean = false;
				break;
			case TypePrefixes.True:
				ValueBoolean = true;
				break;
			case TypePrefixes.Float:
				Fill(4);
				ValueFloat = BitConverter.Int32BitsToSingle((int)BigEndian(4));
				break;
			case TypePrefixes.Double:
				Fill(8);
				ValueDouble = BitConverter.Int64BitsToDouble((long)BigEndian(8));
				break;
			case TypePrefixes.UInt8:
				Fill(1);
				ValueUnsigned = _tmp[0];
				ValueSigned = _tmp[0];
				break;
			case TypePrefixes.UInt16:
				Fill(2);
				ValueUnsigned = (uint)BigEndian(2);
				ValueSigned = (int)ValueUnsigned;
				break;
			case TypePrefixes.UInt32:
				Fill(4);
				ValueUnsigned = (uint)BigEndian(4);
				break;
			case TypePrefixes.UInt64:
				Fill(8);
				ValueUnsigned64 = BigEndian(8);
				break;
			case TypePrefixes.Int8:
				Fill(1);
				ValueSigned = (sbyte)_tmp[0];
				break;
			case TypePrefixes.Int16:
				Fill(2);
				ValueSigned = (short)BigEndian(2);
				break;
			case TypePrefixes.Int32:
				Fill(4);
				ValueSigned = (int)BigEndian(4);
				break;
			case TypePrefixes.Int64:
				Fill(8);
				ValueSigned64 = (long)BigEndian(8);
				break;
			case TypePrefixes.Raw8:
			case TypePrefixes.Bin8:
			case TypePrefixes.Ext8:
				Fill(1);
				Length = _tmp[0];
				break;
			case TypePrefixes.Raw16:
			case TypePrefixes.Bin16:
			case TypePrefixes.Ext16:
			case TypePrefixes.Array16:
			case TypePrefixes.Map16:
				Fill(2);
				Length = (uint)BigEndian(2);
				break;
			case TypePrefixes.Raw32:
			case TypePrefixes.Bin32:
			case TypePrefixes.Ext32:
			case TypePrefixes.Array32:
			case TypePrefixes.Map32:
				Fill(4);
				Length = (uint)BigEndian(4);
				break;
			case TypePrefixes.FixExt1:
			case TypePrefixes.FixExt2:
			case TypePrefixes.FixExt4:
			case TypePrefixes.FixExt8:
			case TypePrefixes.FixExt16:
				// A fixext is reported as Ext8 with its length, so callers handle both alike.
				Length = (uint)(1 << (b - 0xd4));
				Type = TypePrefixes.Ext8;
				break;
			default:
				throw new FormatException("unknown MessagePack prefix 0x" + b.ToString("x2"));
			}
			return true;
		}

		/// <summary>Reads the type byte of an ext value (after Read gave an Ext type).</summary>
		public sbyte ReadExtType()
		{
			Fill(1);
			return (sbyte)_tmp[0];
		}

		/// <summary>Reads a big-endian float from an ext value's data.</summary>
		public float ReadSingle()
		{
			Fill(4);
			return BitConverter.Int32BitsToSingle((int)BigEndian(4));
		}

		public int ReadValueRaw(byte[] buf, int offset, int count)
		{
			int total = 0;
			while (total < count)
			{
				int n = _strm.Read(buf, offset + total, count - total);
				if (n <= 0)
				{
					throw new FormatException("unexpected end of MessagePack data");
				}
				total += n;
			}
			return total;
		}

		public string ReadRawString()
		{
			return ReadRawString(Encoding.UTF8);
		}

		public string ReadRawString(Encoding encoding)
		{
			var buf = new byte[Length];
			ReadValueRaw(buf, 0, buf.Length);
			return encoding.GetString(buf);
		}

		void Fill(int count)
		{
			ReadValueRaw(_tmp, 0, count);
		}

		ulong BigEndian(int count)
		{
			ulong v = 0;
			for (int i = 0; i < count; i++)
			{
				v = (v << 8) | _tmp[i];
			}
			return v;
		}
	}
}
