/*
 * Converts trees of boxed primitives, strings, dictionaries and arrays into MessagePack through
 * MsgPackWriter, and reads them back into boxed values through MsgPackReader. Packing looks at the
 * runtime type of each value and recurses into dictionary entries and array elements, so every
 * container header is written just before its contents. Each Unpack call reads one token and
 * recurses for every array element and map key and value, so it consumes exactly one complete
 * value from the reader. Maps always come back as Dictionary<object, object> and arrays as
 * object[], whatever container type was packed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace MsgPack
{
	/// <summary>
	/// サンプルパッカー
	/// 
	/// プリミティブ型はサイズもキャストなしで正しくパックします。
	/// Dictionaryはパックしますが、アンパック時にはDictionary&lt;object, object&gt;で返ります。
	/// それでもKeyやValueにはプリミティブ型は正しく格納されています。
	/// </summary>
	public class BoxingPacker
	{
		/// <summary>
		/// Open generic definition, so KeyValuePair arrays with any key and value types are
		/// recognised by comparing definitions rather than closed types.
		/// </summary>
		static readonly Type KeyValuePairDefinitionType = typeof(KeyValuePair<object, object>).GetGenericTypeDefinition();

		/// <summary>
		/// パックするメソッドです
		/// </summary>
		public void Pack(Stream strm, object o)
		{
			var writer = new MsgPackWriter(strm);
			// The stream is not closed here and stays with the caller.
			this.Pack(writer, o);
		}

		/// <summary>
		/// パックするメソッドです
		/// </summary>
		public byte[] Pack(object o)
		{
			using (var strm = new MemoryStream())
			{
				this.Pack(strm, o);
				// ToArray copies the written bytes out before the using block disposes the stream.
				return strm.ToArray();
			}
		}

		void Pack(MsgPackWriter writer, object o)
		{
			// A null at any depth, including a dictionary value or an array element, becomes Nil.
			if (o == null)
			{
				writer.WriteNil();
				return;
			}

			var type = o.GetType();

			// Primitive types without a branch below, such as Char or IntPtr, end in
			// NotSupportedException.
			if (type.IsPrimitive) // プリミティブ型の場合キャストして適切なメソッドを呼ぶ
			{
				if (type.Equals(typeof(Int32)))
				{
					// Each cast unboxes to the exact type so that overload resolution picks the
					// writer method of that width; for example, a boxed Int16 goes to
					// Write(Int16).
					writer.Write((Int32)o);
				}
				else if (type.Equals(typeof(UInt32)))
				{
					writer.Write((UInt32)o);
				}
				else if (type.Equals(typeof(Single)))
				{
					writer.Write((Single)o);
				}
				else if (type.Equals(typeof(Double)))
				{
					writer.Write((Double)o);
				}
				else if (type.Equals(typeof(Int64)))
				{
					writer.Write((Int64)o);
				}
				else if (type.Equals(typeof(UInt64)))
				{
					writer.Write((UInt64)o);
				}
				else if (type.Equals(typeof(Boolean)))
				{
					writer.Write((Boolean)o);
				}
				else if (type.Equals(typeof(Byte)))
				{
					writer.Write((Byte)o);
				}
				else if (type.Equals(typeof(SByte)))
				{
					writer.Write((SByte)o);
				}
				else if (type.Equals(typeof(Int16)))
				{
					writer.Write((Int16)o);
				}
				else if (type.Equals(typeof(UInt16)))
				{
					writer.Write((UInt16)o);
				}
				else
				{
					throw new NotSupportedException();
				}
			}
			else if (o is IDictionary) // IDictionaryならKey,Valueを順番にパックする
			{
				var dic = (IDictionary)o;
				// The map size comes from Count, and then each entry writes its key followed by
				// its value.
				writer.WriteMapHeader(dic.Count);
				foreach (DictionaryEntry item in dic)
				{
					this.Pack(writer, item.Key);
					this.Pack(writer, item.Value);
				}
			}
			else if (type.IsArray) // 配列の場合
			{
				var array = (Array)o;
				var elementType = type.GetElementType();

				// For example, a KeyValuePair<string, int>[] holding 3 pairs is written as a map
				// of 3 entries, not as an array of 3.
				if (elementType.IsGenericType && elementType.GetGenericTypeDefinition().Equals(KeyValuePairDefinitionType))
				{
					// 配列要素型がKeyValuePairの場合、Mapとして扱う

					var keyProperty = elementType.GetProperty("Key");
					// The properties are looked up once per array, then read from each boxed
					// element by reflection.
					var valueProperty = elementType.GetProperty("Value");

					writer.WriteMapHeader(array.Length);
					for (var i = 0; i < array.Length; i++)
					{
						var kvp = array.GetValue(i);
						this.Pack(writer, keyProperty.GetValue(kvp, null));
						this.Pack(writer, valueProperty.GetValue(kvp, null));
					}
				}
				else
				{
					// それ以外のは普通にArray扱い

					writer.WriteArrayHeader(array.Length);

					// Elements are packed one at a time, so a byte[] is written as an array of
					// Byte values, not as binary data.
					for (var i = 0; i < array.Length; i++)
					{
						this.Pack(writer, array.GetValue(i));
					}
				}
			}
			else if (o is string) // 文字列の場合
			{
				writer.Write((string)o);
			}
			else
			{
				// Types that are neither primitive, dictionary, array nor string, such as decimal
				// or List<T>, are rejected.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// アンパックメソッドです
		/// DictionaryはDictionary&lt;object, object&gt;(要素がPrimitiveならそのまま)
		/// </summary>
		public object Unpack(Stream strm)
		{
			var reader = new MsgPackReader(strm);
			return this.Unpack(reader);
		}

		/// <summary>
		/// アンパックメソッドです
		/// </summary>
		public object Unpack(byte[] buf, int offset, int size)
		{
			// The stream covers only the given range of the buffer, so reading stops at offset +
			// size.
			using (var strm = new MemoryStream(buf, offset, size))
			{
				return this.Unpack(strm);
			}
		}

		/// <summary>
		/// アンパックメソッドです
		/// </summary>
		public object Unpack(byte[] buf)
		{
			return this.Unpack(buf, 0, buf.Length);
		}

		/// <summary>
		/// アンパックメソッドです
		/// </summary>
		public object Unpack(MsgPackReader reader)
		{
		    // Read moves to the next token; false means the data ended where a value was expected.
		    if (!reader.Read())
            {
                throw new FormatException();
            }

			switch (reader.Type)
			{
			case TypePrefixes.Nil:
				return null;
			case TypePrefixes.NegativeFixNum:
			case TypePrefixes.PositiveFixNum:
			case TypePrefixes.Int32:
				// The prefix chooses the boxed type: Int8 and Int16 prefixes are cast to SByte and
				// Int16, while fixnums and Int32 return ValueSigned as it is.
				return reader.ValueSigned;
			case TypePrefixes.Int8:
				return (SByte)reader.ValueSigned;
			case TypePrefixes.Int16:
				return (Int16)reader.ValueSigned;
			case TypePrefixes.Int64:
				return reader.ValueSigned64;
			case TypePrefixes.UInt8:
				return (Byte)reader.ValueUnsigned;
			case TypePrefixes.UInt16:
				return (UInt16)reader.ValueUnsigned;
			case TypePrefixes.UInt32:
				return reader.ValueUnsigned;
			case TypePrefixes.UInt64:
				return reader.ValueUnsigned64;
			case TypePrefixes.True:
				return true;
			case TypePrefixes.False:
				return false;
			case TypePrefixes.Float:
				return reader.ValueFloat;
			case TypePrefixes.Double:
				return reader.ValueDouble;
			case TypePrefixes.FixRaw:
			case TypePrefixes.Raw8:
			case TypePrefixes.Raw16:
			case TypePrefixes.Raw32:
				return reader.ReadRawString();
			case TypePrefixes.Bin8:
			case TypePrefixes.Bin16:
			case TypePrefixes.Bin32:
                {
                    // Binary payloads come back as a byte[] of exactly reader.Length bytes.
                    var buf = new byte[reader.Length];
                    reader.ReadValueRaw(buf, 0, buf.Length);
                    return buf;
                }
			case TypePrefixes.FixArray:
			case TypePrefixes.Array16:
			case TypePrefixes.Array32:
				{
					var len = (long)reader.Length;
					var list = new List<object>();
					for (long i = 0; i < len; i++)
					{
						// Each element is unpacked recursively from the same reader, so nested
						// containers are consumed in full before the next element.
						list.Add(this.Unpack(reader));
					}
					return list.ToArray();
				}
			case TypePrefixes.FixMap:
			case TypePrefixes.Map16:
			case TypePrefixes.Map32:
				{
					var dic = new Dictionary<object, object>();
					// Add throws on a duplicate key and on a Nil key. Keys compare by Equals, so a
					// boxed Int32 1 and a boxed Byte 1 are distinct keys.
					var len = (int)reader.Length;
					for (var i = 0; i < len; i++)
					{
						var key = this.Unpack(reader);
						var val = this.Unpack(reader);
						dic.Add(key, val);
					}
					return dic;
				}
			case TypePrefixes.Ext8:
			case TypePrefixes.Ext16:
			case TypePrefixes.Ext32:
				{
					// do unpack ext type

					var type = reader.ReadExtType();
					// A known ext code is decoded only when its payload length matches; for
					// example, code 86 with length 12 reads three floats as x, y, z.
					switch (type)
                    {
                    case 87:
                        if (reader.Length == 8)
                        {
                            var x = reader.ReadSingle();
                            var y = reader.ReadSingle();
                            return new UnityEngine.Vector2(x, y);
                        }
                        // A length mismatch falls through to the generic Ext below.
                        break;
                    case 86:
                        if (reader.Length == 12)
                        {
                            var x = reader.ReadSingle();
                            var y = reader.ReadSingle();
                            var z = reader.ReadSingle();
                            return new UnityEngine.Vector3(x, y, z);
                        }
                        break;
                    case 81:
                        if (reader.Length == 16)
                        {
                            var x = reader.ReadSingle();
                            var y = reader.ReadSingle();
                            var z = reader.ReadSingle();
                            var w = reader.ReadSingle();
                            return new UnityEngine.Quaternion(x, y, z, w);
                        }
                        break;
                    }

                    // Unknown codes and mismatched lengths keep the ext type and the raw payload.
                    var data = new byte[reader.Length];
                    reader.ReadValueRaw(data, 0, (int)reader.Length);
                    return new Ext(type, data);
				}
			}

			// Any prefix not handled above is treated as malformed input.
			throw new FormatException();
		}
	}
}
