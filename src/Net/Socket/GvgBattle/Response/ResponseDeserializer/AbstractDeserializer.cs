/*
 * Base for typed response deserializers: the string entry point unescapes and Base64-decodes the
 * text, inflates it with a zlib stream, and reads the result as MessagePack. The top value must be
 * an array or nil; for an array, the subclass's reader overload builds the object using the
 * protected helpers. Each helper reads one value, turns MessagePack nil into null, and throws
 * FormatException when no value can be read; the list helpers read a count first and then that
 * many items.
 */
using System;
using System.Collections.Generic;
using Ionic.Zlib;
using MsgPack;
using System.IO;

namespace Alice.Net.Socket.GvgBattle.Response.ResponseDeserializer {
    public abstract class AbstractDeserializer<T> : Deserializer<T> where T : class {
        #region Deserializer

        /// <summary>
        /// Called after the top array header has been read; subclasses read the fields of T from
        /// that position.
        /// </summary>
        public abstract T deserialize(MsgPackReader reader);

        #endregion

        //
        // deserialize method collection
        //
        
        public T deserialize(string msg) {
            
            // Turns escaped slashes back into "/" so the text decodes as Base64.
            var replaced = msg.Replace(@"\/", "/");   // 不要な Escaped Character を解消
            
            var resultObj = default(T);
            // Throws FormatException if the text is not valid Base64.
            byte[] bytes = Convert.FromBase64String(replaced);
            
            // gzip解凍処理 BEGIN
            var buffer = new byte[64];
            using(var outStream = new MemoryStream()) {
                using(var inStream = new MemoryStream(bytes, 0, bytes.Length))
                using(var gzipStream = new ZlibStream(inStream, CompressionMode.Decompress, true)) {
                    int size = -1;
                    // Copies the inflated data in 64-byte chunks until Read returns 0.
                    while ((size = gzipStream.Read(buffer, 0, buffer.Length)) > 0) {
                        outStream.Write(buffer, 0, size);
                    }
                }

            
            // gzip解凍処理 END
            
                // MsgPackデシリアライズ処理 BEGIN
                outStream.Position = 0;
            
                // The stream was rewound just above so the reader starts at the first inflated
                // byte.
                var reader = new MsgPackReader(outStream);
            
                // Empty input, or a top value that is neither array nor nil, throws
                // FormatException.
                if (!reader.Read() || (!reader.IsArray() && reader.Type != TypePrefixes.Nil)) {
                    throw new FormatException();
                }
                // A nil top value returns default(T), which is null because T is a class.
                if (reader.Type != TypePrefixes.Nil) {
                    resultObj = deserialize(reader);
                }    
            } // using
            
            
            // MsgPackデシリアライズ処理 END
            
            
            return resultObj;
        }
        
        /// <summary>
        /// Reads a count, then that many elements with the given deserializer; a nil count makes
        /// .Value throw InvalidOperationException.
        /// </summary>
        protected E[] readObjectArray<E>(MsgPackReader reader, Deserializer<E> deserializer) where E : class {
            var size = readLong(reader).Value;
            var array = new E[size];
            for (var i = 0; i < size; i++) {
                array[i] = deserializer.deserialize(reader);
            }
            
            return array;
        }

        protected List<String> readStringList(MsgPackReader reader) {
            var size = readLong(reader).Value;
            var list = new List<String>();
            for (var i = 0; i < size; i++) {
                list.Add(readString(reader));
            }
            
            return list;
        }

        protected List<long?> readLongList(MsgPackReader reader) {
            var size = readLong(reader).Value;
            var list = new List<long?>();
            for (var i = 0; i < size; i++) {
                list.Add(readLong(reader));
            }

            return list;
        }
    
        protected String readString(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(String);
            }
            return reader.ReadRawString();
        }
    
        /// <summary>
        /// Treats the integer as seconds since the Unix epoch in UTC and converts it to local time;
        /// e.g. 86400 gives one day after the epoch, shown in the device's time zone. Nil yields
        /// null.
        /// </summary>
        protected DateTime? readTimeString(MsgPackReader reader) {
            var value = readLong(reader);
            if(!value.HasValue) {
                return default(DateTime?);
            }
            
            // UNIXTIMEからの変換
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(value.Value).ToLocalTime();
            return dt;
        }

        protected bool? readBool(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(bool?);
            }
            
            return reader.ValueBoolean;
        }
        
        protected double? readDouble(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(double?);
            }

            // Checks for float first, then the integer kinds, widening each to double; anything
            // else is read as a double.
            return reader.Type == TypePrefixes.Float ? reader.ValueFloat :
                    reader.IsSigned() ? reader.ValueSigned :
                    reader.IsSigned64() ? reader.ValueSigned64 :
                        reader.IsUnsigned() ? reader.ValueUnsigned :
                        reader.IsUnsigned64() ? reader.ValueUnsigned64 :
                        reader.ValueDouble;
        }
        
        protected float? readFloat(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(float?);
            }
            
            // Same order as readDouble; integers convert to float implicitly and a double value is
            // narrowed with a cast.
            return reader.Type == TypePrefixes.Float ? reader.ValueFloat :
                    reader.IsSigned() ? reader.ValueSigned :
                    reader.IsSigned64() ? reader.ValueSigned64 :
                        reader.IsUnsigned() ? reader.ValueUnsigned :
                        reader.IsUnsigned64() ? reader.ValueUnsigned64 :
                        (float)reader.ValueDouble;
        }
    
        protected long? readLong(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(long?);
            }
            
            // Unsigned 64-bit values above long.MaxValue come out negative after the cast.
            return reader.IsSigned() ? reader.ValueSigned :
                    reader.IsSigned64() ? reader.ValueSigned64 :
                        reader.IsUnsigned() ? reader.ValueUnsigned :
                        (long)reader.ValueUnsigned64;
        }
    
        protected int? readInt(MsgPackReader reader) {
            if (!reader.Read()) {
                throw new FormatException();
            }
            if (reader.Type == TypePrefixes.Nil) {
                return default(int?);
            }
            
            // 64-bit and unsigned values are cast to int, which in the default unchecked context
            // keeps only the low 32 bits; e.g. 4294967297 becomes 1.
            return reader.IsSigned() ? reader.ValueSigned :
                    reader.IsSigned64() ? (int)reader.ValueSigned64 :
                        reader.IsUnsigned() ? (int)reader.ValueUnsigned :
                        (int) reader.ValueUnsigned64;
        }
    }
}
