// Stand-in for the MsgPack library's MsgPack.ObjectPacker: packs objects as MessagePack maps of their public fields and properties, and unpacks them back by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MsgPack.Serialization;

namespace MsgPack
{
	public class ObjectPacker
	{
		static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public byte[] Pack(object o)
		{
			using (var ms = new MemoryStream())
			{
				Pack(ms, o);
				return ms.ToArray();
			}
		}

		public void Pack(Stream strm, object o)
		{
			Pack(new MsgPackWriter(strm), o);
		}

		public T Unpack<T>(byte[] buf)
		{
			return (T)Unpack(typeof(T), buf);
		}

		public T Unpack<T>(byte[] buf, int offset, int size)
		{
			return (T)Unpack(typeof(T), buf, offset, size);
		}

		public T Unpack<T>(Stream strm)
		{
			return (T)Unpack(typeof(T), strm);
		}

		public object Unpack(Type type, byte[] buf)
		{
			return Unpack(type, buf, 0, buf.Length);
		}

		public object Unpack(Type type, byte[] buf, int offset, int size)
		{
			using (var ms = new MemoryStream(buf, offset, size))
			{
				return Unpack(type, ms);
			}
		}

		public object Unpack(Type type, Stream strm)
		{
			var reader = new MsgPackReader(strm);
			return Convert(ReadTree(reader), type);
		}

		void Pack(MsgPackWriter writer, object o)
		{
			if (o == null)
			{
				writer.WriteNil();
				return;
			}
			var type = o.GetType();
			if (type.IsEnum)
			{
				type = Enum.GetUnderlyingType(type);
				o = System.Convert.ChangeType(o, type);
			}
			switch (Type.GetTypeCode(type))
			{
			case TypeCode.Boolean: writer.Write((bool)o); return;
			case TypeCode.Byte: writer.Write((byte)o); return;
			case TypeCode.SByte: writer.Write((sbyte)o); return;
			case TypeCode.Int16: writer.Write((short)o); return;
			case TypeCode.UInt16: writer.Write((ushort)o); return;
			case TypeCode.Int32: writer.Write((int)o); return;
			case TypeCode.UInt32: writer.Write((uint)o); return;
			case TypeCode.Int64: writer.Write((long)o); return;
			case TypeCode.UInt64: writer.Write((ulong)o); return;
			case TypeCode.Char: writer.Write((char)o); return;
			case TypeCode.Single: writer.Write((float)o); return;
			case TypeCode.Double: writer.Write((double)o); return;
			case TypeCode.Decimal: writer.Write((double)(decimal)o); return;
			case TypeCode.String: writer.Write((string)o); return;
			case TypeCode.DateTime: writer.Write(((DateTime)o).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)); return;
			}
			if (o is byte[])
			{
				writer.Write((byte[])o);
				return;
			}
			if (o is IDictionary)
			{
				var dic = (IDictionary)o;
				writer.WriteMapHeader(dic.Count);
				foreach (DictionaryEntry e in dic)
				{
					Pack(writer, e.Key);
					Pack(writer, e.Value);
				}
				return;
			}
			if (o is ICollection)
			{
				var col = (ICollection)o;
				writer.WriteArrayHeader(col.Count);
				foreach (var e in col)
				{
					Pack(writer, e);
				}
				return;
			}
			var members = MemberMap.Get(type);
			if (members.AsArray)
			{
				writer.WriteArrayHeader(members.Members.Count);
				foreach (var m in members.Members)
				{
					Pack(writer, m.GetValue(o));
				}
				return;
			}
			writer.WriteMapHeader(members.Members.Count);
			foreach (var m in members.Members)
			{
				writer.Write(m.Name);
				Pack(writer, m.GetValue(o));
			}
		}

		/// <summary>
		/// Reads one whole value: null, bool, int/uint/long/ulong, float/double, string, byte[],
		/// List&lt;object&gt; or Dictionary&lt;object, object&gt; (in the order read).
		/// </summary>
		static object ReadTree(MsgPackReader reader)
		{
			if (!reader.Read())
			{
				throw new FormatException("unexpected end of MessagePack data");
			}
			switch (reader.Type)
			{
			case TypePrefixes.Nil: return null;
			case TypePrefixes.True: return true;
			case TypePrefixes.False: return false;
			case TypePrefixes.PositiveFixNum:
			case TypePrefixes.NegativeFixNum:
			case TypePrefixes.Int8:
			case TypePrefixes.Int16:
			case TypePrefixes.Int32:
				return reader.ValueSigned;
			case TypePrefixes.Int64: return reader.ValueSigned64;
			case TypePrefixes.UInt8:
			case TypePrefixes.UInt16:
			case TypePrefixes.UInt32:
				return reader.ValueUnsigned;
			case TypePrefixes.UInt64: return reader.ValueUnsigned64;
			case TypePrefixes.Float: return reader.ValueFloat;
			case TypePrefixes.Double: return reader.ValueDouble;
			}
			if (reader.IsRaw())
			{
				return reader.ReadRawString();
			}
			if (reader.IsBinary())
			{
				var buf = new byte[reader.Length];
				reader.ReadValueRaw(buf, 0, buf.Length);
				return buf;
			}
			if (reader.IsExt())
			{
				// The ext type byte is dropped; its data is kept as bytes (MsgPack.Ext lives in src).
				reader.ReadExtType();
				var data = new byte[reader.Length];
				reader.ReadValueRaw(data, 0, data.Length);
				return data;
			}
			if (reader.IsArray())
			{
				var len = reader.Length;
				var list = new List<object>();
				for (uint i = 0; i < len; i++)
				{
					list.Add(ReadTree(reader));
				}
				return list;
			}
			if (reader.IsMap())
			{
				var len = reader.Length;
				var dic = new Dictionary<object, object>();
				for (uint i = 0; i < len; i++)
				{
					var key = ReadTree(reader);
					var val = ReadTree(reader);
					dic[key ?? ""] = val;
				}
				return dic;
			}
			throw new FormatException();
		}

		static object Convert(object v, Type type)
		{
			if (type == typeof(object))
			{
				return v;
			}
			var under = Nullable.GetUnderlyingType(type);
			if (v == null)
			{
				return (type.IsValueType && under == null) ? Activator.CreateInstance(type) : null;
			}
			if (under != null)
			{
				type = under;
			}
			if (type.IsInstanceOfType(v) && !(v is List<object>) && !(v is Dictionary<object, object>))
			{
				return v;
			}
			if (type.IsEnum)
			{
				if (v is string)
				{
					return Enum.Parse(type, (string)v, true);
				}
				return Enum.ToObject(type, System.Convert.ChangeType(v, Enum.GetUnderlyingType(type), CultureInfo.InvariantCulture));
			}
			if (type == typeof(string))
			{
				if (v is byte[])
				{
					return Encoding.UTF8.GetString((byte[])v);
				}
				return System.Convert.ToString(v, CultureInfo.InvariantCulture);
			}
			if (type == typeof(byte[]) && v is string)
			{
				return Encoding.UTF8.GetBytes((string)v);
			}
			if (type == typeof(DateTime))
			{
				if (v is string)
				{
					return DateTime.Parse((string)v, CultureInfo.InvariantCulture);
				}
				return UnixEpoch.AddSeconds(System.Convert.ToDouble(v, CultureInfo.InvariantCulture)).ToLocalTime();
			}
			if (type.IsPrimitive || type == typeof(decimal))
			{
				if (type == typeof(bool) && v is string)
				{
					var s = (string)v;
					return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
				}
				return System.Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
			}
			var list = v as List<object>;
			var map = v as Dictionary<object, object>;
			if (type.IsArray)
			{
				var elem = type.GetElementType();
				if (list == null)
				{
					throw new FormatException("expected an array for " + type);
				}
				var arr = Array.CreateInstance(elem, list.Count);
				for (int i = 0; i < list.Count; i++)
				{
					arr.SetValue(Convert(list[i], elem), i);
				}
				return arr;
			}
			if (map != null && typeof(IDictionary).IsAssignableFrom(type))
			{
				var dic = (IDictionary)Activator.CreateInstance(type);
				var args = type.IsGenericType ? type.GetGenericArguments() : new[] { typeof(object), typeof(object) };
				foreach (var e in map)
				{
					dic[Convert(e.Key, args[0])] = Convert(e.Value, args[1]);
				}
				return dic;
			}
			if (list != null && typeof(IList).IsAssignableFrom(type))
			{
				var il = (IList)Activator.CreateInstance(type);
				var elem = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
				foreach (var e in list)
				{
					il.Add(Convert(e, elem));
				}
				return il;
			}
			if (map != null || list != null)
			{
				var members = MemberMap.Get(type);
				var obj = members.Create();
				if (map != null)
				{
					foreach (var e in map)
					{
						var m = members.Find(e.Key as string);
						if (m != null)
						{
							m.SetValue(obj, Convert(e.Value, m.Type));
						}
					}
				}
				else
				{
					for (int i = 0; i < list.Count && i < members.Members.Count; i++)
					{
						var m = members.Members[i];
						m.SetValue(obj, Convert(list[i], m.Type));
					}
				}
				return obj;
			}
			throw new FormatException("cannot unpack " + v.GetType() + " as " + type);
		}
	}
}
